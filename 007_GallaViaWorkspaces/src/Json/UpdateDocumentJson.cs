/*
 * Renames a document, giving the new file name plus the device type, which as a non-nullable enum
 * cannot be null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UpdateDocumentJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }
		[JsonProperty(PropertyName = "newFileName")]
		public string NewFileName { get; set; }
	}
}
