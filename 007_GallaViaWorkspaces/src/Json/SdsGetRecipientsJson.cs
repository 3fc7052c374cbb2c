/*
 * Request body naming the one document whose recipients are asked for.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SdsGetRecipientsJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
