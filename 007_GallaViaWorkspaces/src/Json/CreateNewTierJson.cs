using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.CreateNewTierV30 (POST /iapp/tiers/add).
    /// </summary>
    public class CreateNewTierJson : BaseJson
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "licenseName")]
        public string LicenseName { get; set; }
    }
}
