namespace GarriRex {
    
    
    /// <summary>
    /// The settings of this library, read from the userSettings/applicationSettings section
    /// "GarriRex.Settings" of the host program's .config (Sessions.ApplyEnableRMSCreationInstallProperty
    /// rewrites the EnableRMSCreation node there). The defaults below apply when the .config holds none.
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        protected override void OnSettingsLoaded(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            base.OnSettingsLoaded(sender, e);
            TakeUserSettingsFromConfig(this);
        }
        
        /// <summary>
        /// Off Windows the settings provider ignores the userSettings section of the program's .config,
        /// which the install properties rewrite: on each load and reload its values are taken from there.
        /// </summary>
        public static void TakeUserSettingsFromConfig(global::System.Configuration.ApplicationSettingsBase settings) {
            if (global::System.Environment.OSVersion.Platform == global::System.PlatformID.Win32NT) {
                return;
            }
            var file = new global::System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = global::System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var section = global::System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(file, global::System.Configuration.ConfigurationUserLevel.None)
                .GetSection("userSettings/" + settings.GetType().FullName) as global::System.Configuration.ClientSettingsSection;
            foreach (global::System.Configuration.SettingElement setting in section == null ? new global::System.Configuration.SettingElementCollection() : section.Settings) {
                if (settings.PropertyValues[setting.Name] != null) {
                    settings.PropertyValues.Remove(setting.Name);
                    settings.PropertyValues.Add(new global::System.Configuration.SettingsPropertyValue(settings.Properties[setting.Name]) { SerializedValue = setting.Value.ValueXml.InnerText });
                }
            }
        }
        
        /// <summary>
        /// The central (production) server; sync users found on it are moved to their sub-domain
        /// server (SyncUtils.StartSync). The same default as the PrimaryServer row of the database.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("www.docvault.example")]
        public string ProductionServerUrl {
            get {
                return ((string)(this["ProductionServerUrl"]));
            }
        }
        
        /// <summary>
        /// Sub-domain servers are named "&lt;subdomain&gt;." + this domain.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("docvault.example")]
        public string ProductionServerDomain {
            get {
                return ((string)(this["ProductionServerDomain"]));
            }
        }
        
        /// <summary>
        /// '|'-separated wildcards of file names that are never synced, whatever the workspace
        /// policy: the same names the sync monitor skips.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("~*|*.tmp|*.partial|*.url|*.tbd|desktop.ini|thumbs.db")]
        public string GlobalSyncIgnoreList {
            get {
                return ((string)(this["GlobalSyncIgnoreList"]));
            }
        }
        
        /// <summary>
        /// Interval to the next Office registry repair after a pass that found nothing to fix or
        /// fixed everything (RegistryUtils.RegRepair).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300000")]
        public int AddinPollingTimeoutSucceededMs {
            get {
                return ((int)(this["AddinPollingTimeoutSucceededMs"]));
            }
        }
        
        /// <summary>
        /// Interval to the next Office registry repair after a pass that failed to fix something.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public int AddinPollingTimeoutFailedMs {
            get {
                return ((int)(this["AddinPollingTimeoutFailedMs"]));
            }
        }
        
        /// <summary>
        /// "1" lets Office create RMS-protected documents; set by the ENABLERMSCREATION install property.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string EnableRMSCreation {
            get {
                return ((string)(this["EnableRMSCreation"]));
            }
            set {
                this["EnableRMSCreation"] = value;
            }
        }
        
        /// <summary>
        /// Files above this size are copied to a temporary file before a secure-mail upload
        /// (ExchangeUploadManager.UploadDoc).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("104857600")]
        public long MaxBytesFileSizeForMemory {
            get {
                return ((long)(this["MaxBytesFileSizeForMemory"]));
            }
        }
    }
}
