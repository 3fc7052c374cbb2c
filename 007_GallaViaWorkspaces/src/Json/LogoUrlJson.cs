/*
 * Holds two logo URL strings, defaultLogoUrl and logoUrl, mapped by Newtonsoft.Json onto a
 * BaseJson subclass.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class LogoUrlJson : BaseJson
	{
		[JsonProperty(PropertyName = "defaultLogoUrl")]
		public string DefaultLogoUrl { get; set; }

		[JsonProperty(PropertyName = "logoUrl")]
		public string LogoUrl { get; set; }
	}
}
