using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace GallaVia.Workspaces
{
    /// <summary>
    /// Settings of this library, read from the appSettings of the host program's .config file
    /// (UploadChunkSize, MaximumTimeoutForUpload, MaxRenameAttempts, UseDeviceIdAuthenticatetion,
    /// PasswordAuthenticationServers, AutoSignInEmail). A missing or unreadable value gives the
    /// caller's default.
    /// </summary>
    internal sealed class Settings
    {
        public static readonly Settings Portable = new Settings();

        private Settings()
        {
        }

        public string GetStringSafe(string settingName, string def)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[settingName];
                if (value != null)
                {
                    return value;
                }
            }
            catch { }
            return def;
        }

        /// <summary>
        /// Stores the value in the appSettings of the host program's .config file.
        /// </summary>
        public void SetString(string settingName, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(settingName);
            config.AppSettings.Settings.Add(settingName, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public int GetIntSafe(string settingName, int def)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[settingName];
                if (!string.IsNullOrEmpty(value))
                {
                    return Convert.ToInt32(value);
                }
            }
            catch { }
            return def;
        }

        /// <summary>
        /// The value is a list separated by ';' or ','.
        /// </summary>
        public List<string> GetStringArraySafe(string settingName, List<string> def)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[settingName];
                if (value != null)
                {
                    return value.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                }
            }
            catch { }
            return def;
        }
    }
}
