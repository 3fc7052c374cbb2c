/*
 * Report row for one group in a room. It holds ids and names for both the group and the room, an
 * address, the entity type and aggregated role as plain strings, a member count, expiration days,
 * a default flag, a template name and a nested permission set. Integer and boolean members are
 * nullable, so absent keys read as null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GroupReportJson : BaseJson
    {
        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }
        [JsonProperty(PropertyName = "expirationDays")]
        public int? ExpirationDays { get; set; }
        [JsonProperty(PropertyName = "numberOfMembers")]
        public int? NumberOfMembers { get; set; }
        /// <summary>
        /// EntityType is a plain string here, whereas GetUserInfoResponseJson maps the same
        /// entityType key to the RoomEntityType enum.
        /// </summary>
        [JsonProperty(PropertyName = "entityType")]
        public string EntityType { get; set; }
        [JsonProperty(PropertyName = "aggregatedGroupRole")]
        public string AggregatedGroupRole { get; set; }
        [JsonProperty(PropertyName = "groupId")]
        public int? GroupId { get; set; }
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
        [JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }
        [JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }
        [JsonProperty(PropertyName = "default")]
        public bool? Default { get; set; }
        [JsonProperty(PropertyName = "permissionSet")]
        public PermissionSetJson PermissionSet { get; set; }
        [JsonProperty(PropertyName = "templateName")]
        public string TemplateName { get; set; }
    }
}
