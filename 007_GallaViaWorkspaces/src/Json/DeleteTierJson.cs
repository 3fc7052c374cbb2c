/*
 * Names, by UUID, the tier that a delete request targets.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeleteTierJson : BaseJson
    {
        [JsonProperty(PropertyName = "tierUuid")]
        public string TierUuid { get; set; }
    }
}
