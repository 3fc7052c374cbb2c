using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// The current version of a document.
    /// </summary>
    public class DocumentCurrentVersionJson : BaseJson
    {
        [JsonProperty(PropertyName = "currentVersionUuid")]
        public string CurrentVersionUuid { get; set; }
    }
}
