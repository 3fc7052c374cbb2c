/*
 * Carries an external tenant id with the password and port of the BES settings being upgraded; the
 * port is a nullable int and may be absent.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UpgradeBESSettingsToServiceXRequestJson : BaseJson
	{
		[JsonProperty(PropertyName = "externalTenantId")]
		public string ExternalTenantId { get; set; }
		[JsonProperty(PropertyName = "besPassword")]
		public string BesPassword { get; set; }
		[JsonProperty(PropertyName = "besPort")]
		public int? BesPort { get; set; }
	}
}
