/*
 * Request body carrying a single document GUID string under the documentGuid key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetSubdomainForDocumentRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
