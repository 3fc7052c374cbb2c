/*
 * Wraps a single URL string as a JSON object with the key url.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UrlJson : BaseJson
	{
		[JsonProperty(PropertyName = "url")]
		public string Url { get; set; }
	}
}
