/*
 * Holds URL strings under the key urls; with no initializer the list is null when absent.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UrlListJson : BaseJson
	{
		[JsonProperty(PropertyName = "urls")]
		public List<string> Urls { get; set; }
	}
}
