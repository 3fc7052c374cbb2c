/*
 * Reads the sync/general configuration section and exposes its enabled and itextenabled attributes
 * as unconverted strings.
 */
using System.Configuration;

namespace DalmeDex.Engine.ServerInterop
{
    public class StandardConfigSectionHandler : ConfigurationSection
    {
        private const string ConfigPath = "sync/general";

        public static StandardConfigSectionHandler GetConfiguration()
        {            
	        var configuration = ConfigurationManager.GetSection(ConfigPath);
	        // GetSection ran first, so this call returns the cached section; the refresh only
	        // makes the next call reread the config file.
	        ConfigurationManager.RefreshSection(ConfigPath);
	        // Yields null if the section is absent or of another type.
	        return configuration as StandardConfigSectionHandler;

        }

        [ConfigurationProperty("enabled")]
        public string Enabled
        {
            get { return (string) this["enabled"]; }
            set { this["enabled"] = value; }
        }

        [ConfigurationProperty("itextenabled")]
        public string ItextEnabled
        {
            get { return (string)this["itextenabled"]; }
            set { this["itextenabled"] = value; }
        }
    }
}
