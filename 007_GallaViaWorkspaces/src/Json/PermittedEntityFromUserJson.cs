using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// An entity (user, group, domain ...) given permissions by the user.
    /// </summary>
    public class PermittedEntityFromUserJson : BaseJson
    {
        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "entityType")]
        public EntityType? EntityType { get; set; }
    }
}
