/*
 * Has the same fields as UploadUserDocumentAnnotationsJson, and also addresses a transient
 * document by workspace GUID and path.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UploadUserTransientDocumentAnnotationsJson : BaseJson
	{
		[JsonProperty(PropertyName = "deviceType")]
		public DeviceType DeviceType { get; set; }
		[JsonProperty(PropertyName = "path")]
		public string Path { get; set; }
		[JsonProperty(PropertyName = "annotations")]
		public DocumentAnnotationsJson Annotations { get; set; }
		[JsonProperty(PropertyName = "workspaceGuid")]
		public string WorkspaceGuid { get; set; }
		/// <summary>
		/// Defaults match UploadUserDocumentAnnotationsJson: problem reporting false and action
		/// logging true, kept when these keys are missing.
		/// </summary>
		[JsonProperty(PropertyName = "reportProblematicAnnotations")]
		public bool? ReportProblematicAnnotations { get; set; } = false;
		[JsonProperty(PropertyName = "logAction")]
		public bool? LogAction { get; set; } = true;
	}
}
