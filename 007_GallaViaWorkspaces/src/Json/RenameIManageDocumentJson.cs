using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// DTO object used by { <see cref = "RenameIManageDocumentRequest" /> } to generate its JSON content.
    /// </summary>
    public class RenameIManageDocumentJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the <see cref = "DeviceType" />.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Gets or sets the document unique string identifier.
        /// </summary>
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        /// <summary>
        /// Gets or sets the folder unique string identifier.
        /// </summary>
        [JsonProperty(PropertyName = "parentItemId")]
        public string ParentItemId { get; set; }

        /// <summary>
        /// Gets or sets the workspace unique string identifier.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        /// <summary>
        /// Gets or sets new document name.
        /// </summary>
        [JsonProperty(PropertyName = "newDocumentName")]
        public string NewDocumentName { get; set; }
    }
}
