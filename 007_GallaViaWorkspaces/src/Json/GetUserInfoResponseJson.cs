/*
 * Response describing one entity's settings in a room: identity strings, a nullable entity type,
 * expiration as both a day count and a date, a nested members object and a set of permission
 * flags. Every value-typed member is nullable, so a key missing from the JSON leaves null rather
 * than false or zero. Callers can therefore tell an absent flag from an explicit false.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class GetUserInfoResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }
        [JsonProperty(PropertyName = "permissionSpotlight")]
        public bool? PermissionSpotlight { get; set; }
        /// <summary>
        /// The two expiration members are independent, and nothing here keeps the day count
        /// consistent with ExpirationDate.
        /// </summary>
        [JsonProperty(PropertyName = "expirationDays")]
        public int? ExpirationDays { get; set; }
        [JsonProperty(PropertyName = "entityType")]
        public RoomEntityType? EntityType { get; set; }
        [JsonProperty(PropertyName = "isDefaultEntity")]
        public bool? IsDefaultEntity { get; set; }
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        [JsonProperty(PropertyName = "admin")]
        public bool? Admin { get; set; }
        [JsonProperty(PropertyName = "permissionCopyPaste")]
        public bool? PermissionCopyPaste { get; set; }
        [JsonProperty(PropertyName = "permissionProgrammaticAccess")]
        public bool? PermissionProgrammaticAccess { get; set; }
        [JsonProperty(PropertyName = "permissionWatermark")]
        public bool? PermissionWatermark { get; set; }
        [JsonProperty(PropertyName = "members")]
        public MembersJson Members { get; set; }
        [JsonProperty(PropertyName = "permissionEdit")]
        public bool? PermissionEdit { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "permissionDownloadProtected")]
        public bool? PermissionDownloadProtected { get; set; }
        [JsonProperty(PropertyName = "permissionPrint")]
        public bool? PermissionPrint { get; set; }
        /// <summary>
        /// Id is a string here, unlike the integer RoomId and GroupId members used by the group
        /// types.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "permissionDownloadOriginal")]
        public bool? PermissionDownloadOriginal { get; set; }
        [JsonProperty(PropertyName = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }
    }
}
