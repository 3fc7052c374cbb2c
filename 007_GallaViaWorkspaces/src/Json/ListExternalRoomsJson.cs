using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Response to <see cref="GallaVia.Workspaces.Routes.ListExternalRoomsAPI" />
    /// </summary>
    public class ListExternalRoomsJson : BaseJson
    {
        /// <param name="externalRooms">List of external rooms</param>
        [JsonProperty(PropertyName = "externalRooms")]
        public HashSet<ExternalRoomJson> ExternalRooms { set; get; } = new HashSet<ExternalRoomJson>();
    }
}
