/*
 * Carries a workspace's default permission settings as a Newtonsoft.Json payload, with each
 * property written under a key name held as a constant on WorkspacesSdkHelper. Every flag and the
 * expiration day count are nullable, so a new instance has all of them unset and a caller fills in
 * only the settings it needs. PermissionTemplateName and RoomRole are plain strings, and nothing
 * here checks their values.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DefaultWorkspacePermissionsJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.PERMISSION_TEMPLATE_NAME)]
        public string PermissionTemplateName { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IS_COMMENT)]
        public bool? IsComment { get; set; }
        /// <summary>
        /// Nullable, so zero days stays distinct from no value; nothing here limits the number to a
        /// range.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DEFAULT_EXPIRATION_DAYS)]
        public int? DefaultExpirationDays { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IS_PROGRAMMATIC_ACCESS)]
        public bool? IsProgrammaticAccess { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.CAN_EDIT)]
        public bool? CanEdit { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.APPLY_TO_ALL_SUBITEMS)]
        public bool? ApplyToAllSubitems { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IS_SPOTLIGHT)]
        public bool? IsSpotlight { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.CAN_DOWNLOAD_ORIGINAL)]
        public bool? CanDownloadOriginal { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.CAN_COPY)]
        public bool? CanCopy { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.CAN_DOWNLOAD_PROTECTED)]
        public bool? CanDownloadProtected { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ROOM_ROLE)]
        public string RoomRole { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IS_WATERMARK)]
        public bool? IsWatermark { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.CAN_PRINT)]
        public bool? CanPrint { get; set; }
    }
}
