namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// The content module's settings (section DalmeDex.Engine.ContentModule.Settings of the engine's
    /// config). ChangedSafetyIntervalMS is user-scoped: the engine edits it in the exe config.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        protected override void OnSettingsLoaded(object sender, global::System.Configuration.SettingsLoadedEventArgs e)
        {
            base.OnSettingsLoaded(sender, e);
            global::GarriRex.Settings.TakeUserSettingsFromConfig(this);
        }

        /// <summary>
        /// Seconds between the end of one sync cycle and the start of the next.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int AutoSyncIntervalInSeconds
        {
            get { return ((int)(this["AutoSyncIntervalInSeconds"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int ChangedSafetyIntervalMS
        {
            get { return ((int)(this["ChangedSafetyIntervalMS"])); }
            set { this["ChangedSafetyIntervalMS"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int DeleteSafetyIntervalMS
        {
            get { return ((int)(this["DeleteSafetyIntervalMS"])); }
        }

        /// <summary>
        /// Auto-download runs on every n-th sync cycle; used as a modulo, so never 0.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int DownloadSkipCycles
        {
            get { return ((int)(this["DownloadSkipCycles"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int FoderCreatedSafetyIntervalMS
        {
            get { return ((int)(this["FoderCreatedSafetyIntervalMS"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3600")]
        public uint IdleSecondsBeforeResync
        {
            get { return ((uint)(this["IdleSecondsBeforeResync"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public int LastDeleteIntervalMS
        {
            get { return ((int)(this["LastDeleteIntervalMS"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int MaxConcurrentDownloads
        {
            get { return ((int)(this["MaxConcurrentDownloads"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int MaxConcurrentUploads
        {
            get { return ((int)(this["MaxConcurrentUploads"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MaxDownloadAttempts
        {
            get { return ((int)(this["MaxDownloadAttempts"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MaxFailedOpsAttempts
        {
            get { return ((int)(this["MaxFailedOpsAttempts"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public uint MinIdleSecondsBeforeResync
        {
            get { return ((uint)(this["MinIdleSecondsBeforeResync"])); }
        }

        /// <summary>
        /// Prefix of the owner file an editor keeps beside an open document ("~$report.docx" next to "report.docx").
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("~$")]
        public string OfficeFileTempPrefix
        {
            get { return ((string)(this["OfficeFileTempPrefix"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int PermissionsMessagePopIntervalInMinutes
        {
            get { return ((int)(this["PermissionsMessagePopIntervalInMinutes"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public int RenamedSafetyIntervalMS
        {
            get { return ((int)(this["RenamedSafetyIntervalMS"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ResyncEnabled
        {
            get { return ((bool)(this["ResyncEnabled"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int WatcherTimerIntervalMS
        {
            get { return ((int)(this["WatcherTimerIntervalMS"])); }
        }
    }
}
