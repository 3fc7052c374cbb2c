using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// DTO JSON request representation for distribution list renaming.
    /// </summary>
    public class RenameDistributionListJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the new distribution list name.
        /// </summary>
        [JsonProperty(PropertyName = "newName")]
        public string NewName { get; set; }
    }
}
