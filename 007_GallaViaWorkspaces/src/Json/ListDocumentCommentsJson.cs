using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list all comments associated with a secure
    /// file based on the document's UUID.
    /// </summary>
    public class ListDocumentCommentsJson : BaseJson
    {
        /// <param name="documentUuid">The document's universally unique identifier</param>
        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { set; get; }
    }
}
