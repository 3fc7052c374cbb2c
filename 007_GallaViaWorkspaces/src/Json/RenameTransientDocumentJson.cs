using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// DTO object used by { <see cref="RenameTransientDocumentRequest"/> } to generate its JSON content.
    /// </summary>
    public class RenameTransientDocumentJson : BaseJson
    {
        /// <summary>
        /// Gets or sets <see cref="DeviceType"/>.
        /// <para>
        /// If this value is passed then <see cref="WorkspaceGuid"/> should be provided.
        /// </para>
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Gets or sets the full path to the document.
        /// </summary>
        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        /// <summary>
        /// Gets or sets the workspace unique identifier.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        /// <summary>
        /// Gets or sets the new document name.
        /// </summary>
        [JsonProperty(PropertyName = "newDocumentName")]
        public string NewDocumentName { get; set; }
    }
}
