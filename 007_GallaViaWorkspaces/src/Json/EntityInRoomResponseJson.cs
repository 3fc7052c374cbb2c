/*
 * Describes an entity in a room as returned in a response: a customer-given id, a uuid, a name, a
 * type and a displayed address, all as strings.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class EntityInRoomResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "entityCustomerGivenId")]
        public string EntityCustomerGivenId { get; set; }

        /// <summary>
        /// Marked Obsolete, so code that uses it gets a compiler warning. Newtonsoft still reads
        /// and writes roomRole.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "roomRole")]
        public string RoomRole { get; set; }

        [JsonProperty(PropertyName = "entityUUID")]
        public string EntityUUID { get; set; }

        [JsonProperty(PropertyName = "entityName")]
        public string EntityName { get; set; }

        [JsonProperty(PropertyName = "entityType")]
        public string EntityType { get; set; }

        [JsonProperty(PropertyName = "entityDisplayedAddress")]
        public string EntityDisplayedAddress { get; set; }
    }
}
