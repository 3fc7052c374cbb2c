/*
 * Names a transient document to upload by its workspace GUID and its path inside that workspace.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UploadTransientDocumentJson : BaseJson
	{
		[JsonProperty(PropertyName = "workspaceGuid")]
		public string WorkspaceGuid { get; set; }
		[JsonProperty(PropertyName = "documentPath")]
		public string DocumentPath { get; set; }
	}
}
