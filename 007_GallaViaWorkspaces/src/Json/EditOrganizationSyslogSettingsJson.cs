/*
 * Carries an organization's syslog settings as five values bound to JSON keys, with no defaults,
 * so any key missing on deserialization stays null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditOrganizationSyslogSettingsJson : BaseJson
    {
		/// <summary>
		/// Protocol
		/// </summary>
		[JsonProperty(PropertyName = "protocol")]
        public string Protocol { get; set; }

		/// <summary>
		/// Port
		/// </summary>
		[JsonProperty(PropertyName = "port")]
        public int? Port { get; set; }

		/// <summary>
		/// ServerAddress
		/// </summary>
		[JsonProperty(PropertyName = "serverAddress")]
        public string ServerAddress { get; set; }

		/// <summary>
		/// UseTLS
		/// </summary>
		[JsonProperty(PropertyName = "useTLS")]
        public bool? UseTLS { get; set; }

		/// <summary>
		/// enabled
		/// </summary>
		[JsonProperty(PropertyName = "enabled")]
        public bool? Enabled { get; set; }

        public EditOrganizationSyslogSettingsJson() { }
    }
}
