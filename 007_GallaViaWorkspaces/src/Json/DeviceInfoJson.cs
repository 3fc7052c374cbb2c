/*
 * Describes a device's users through a plain list of users, richer per-user info records, the
 * active user and a full name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeviceInfoJson : BaseJson
    {
        /// <summary>
        /// Although marked obsolete, it still carries a JsonProperty key, and Newtonsoft.Json does
        /// not skip obsolete members. It is therefore written out as false unless set.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IS_TO_WIPE)]
        [System.Obsolete]
        public bool? IsToWipe { get; set; } = false;

        [JsonProperty(PropertyName = WorkspacesSdkHelper.AVAILABLE_USERS)]
        public List<string> AvailableUsers { get; set; } = new List<string>();
        /// <summary>
        /// Has no initializer, unlike AvailableUsers, so it is null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.AVAILABLE_USER_INFO)]
        public List<AvailableUserInfoJson> AvailableUserInfo { get; set; }

        [JsonProperty(PropertyName = WorkspacesSdkHelper.ACTIVE_USER)]
        public string ActiveUser { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FULL_NAME)]
        public string FullName { get; set; }
    }
}
