using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Filter for listing external rooms, by connection uuid and by repository type.
    /// </summary>
    public class ExternalRoomsGetJson : BaseJson
    {
        /// <summary>
        /// The external repository uuid
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryUuid")]
        public string ExternalRepositoryUuid { get; set; }

        /// <summary>
        /// The external room type
        /// </summary>
        [JsonProperty(PropertyName = "externalRepository")]
        public ExternalRepositoryType? ExternalRepository { get; set; }
    }
}
