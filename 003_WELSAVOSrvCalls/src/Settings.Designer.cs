namespace WELSAVO.SrvCalls {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        public static WELSAVO.Interfaces.PortableSettings Portable = new WELSAVO.Interfaces.PortableSettings("WELSAVO.SrvCalls.Settings");
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoSignInEmail {
            get {
                return ((string)(this["AutoSignInEmail"]));
            }
            set {
                this["AutoSignInEmail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("www.dalmedex.example")]
        public string DefaultServerURL {
            get {
                return ((string)(this["DefaultServerURL"]));
            }
            set {
                this["DefaultServerURL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string" +
            ">bx.dalmedex.example</string>\r\n  <string>http://bx.dalmedex.example</string>\r\n  <string>" +
            "https://bx.dalmedex.example</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PasswordAuthenticationServers {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PasswordAuthenticationServers"]));
            }
            set {
                this["PasswordAuthenticationServers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int UseDeviceIdAuthenticatetion {
            get {
                return ((int)(this["UseDeviceIdAuthenticatetion"]));
            }
            set {
                this["UseDeviceIdAuthenticatetion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6000")]
        public double MaximumTimeoutForUpload {
            get {
                return ((double)(this["MaximumTimeoutForUpload"]));
            }
            set {
                this["MaximumTimeoutForUpload"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MaxUploadAttempts {
            get {
                return ((int)(this["MaxUploadAttempts"]));
            }
            set {
                this["MaxUploadAttempts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("21600")]
        public int ResignInTimeInSeconds {
            get {
                return ((int)(this["ResignInTimeInSeconds"]));
            }
            set {
                this["ResignInTimeInSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int ResignInTimeInAfterFailureSeconds {
            get {
                return ((int)(this["ResignInTimeInAfterFailureSeconds"]));
            }
            set {
                this["ResignInTimeInAfterFailureSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4000")]
        public int DownloadBufferSize {
            get {
                return ((int)(this["DownloadBufferSize"]));
            }
            set {
                this["DownloadBufferSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.google.com")]
        public string OAuthRedirectUrl {
            get {
                return ((string)(this["OAuthRedirectUrl"]));
            }
            set {
                this["OAuthRedirectUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.25")]
        public double ResignInTimeFactor {
            get {
                return ((double)(this["ResignInTimeFactor"]));
            }
            set {
                this["ResignInTimeFactor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MaxRenameAttempts {
            get {
                return ((int)(this["MaxRenameAttempts"]));
            }
            set {
                this["MaxRenameAttempts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DownloadToTmp {
            get {
                return ((bool)(this["DownloadToTmp"]));
            }
            set {
                this["DownloadToTmp"] = value;
            }
        }
    }
}
