/*
 * Sends a user's document annotations together with the device type and two behaviour flags.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UploadUserDocumentAnnotationsJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }
		[JsonProperty(PropertyName = "annotations")]
		public DocumentAnnotationsJson Annotations { get; set; }
		/// <summary>
		/// Reporting of problematic annotations defaults to off and action logging to on whenever
		/// the payload or caller leaves them unset.
		/// </summary>
		[JsonProperty(PropertyName = "reportProblematicAnnotations")]
		public bool? ReportProblematicAnnotations { get; set; } = false;
		[JsonProperty(PropertyName = "logAction")]
		public bool? LogAction { get; set; } = true;
	}
}
