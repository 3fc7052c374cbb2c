/*
 * Carries two UUID strings, versionUuid and documentUuid, under matching JSON keys.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OnDemandRequestJson : BaseJson
	{
		[JsonProperty(PropertyName = "versionUuid")]
		public string VersionUuid { get; set; }

		[JsonProperty(PropertyName = "documentUuid")]
		public string DocumentUuid { get; set; }
	}
}
