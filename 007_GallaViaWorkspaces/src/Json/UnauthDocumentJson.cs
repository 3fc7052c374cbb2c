/*
 * Identifies a document version for unauth access by document and version GUID strings plus an
 * encrypted URL value, all held as opaque strings.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UnauthDocumentJson : BaseJson
	{
		[JsonProperty(PropertyName = "versionGuid")]
		public string VersionGuid { get; set; }
		[JsonProperty(PropertyName = "encryptedUrlContent")]
		public string EncryptedUrlContent { get; set; }
		[JsonProperty(PropertyName = "documentGuid")]
		public string DocumentGuid { get; set; }
	}
}
