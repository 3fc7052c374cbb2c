/*
 * Pairs a workspace uuid with a notifications flag, which stays null when unset.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserWorkspaceNotificationsSettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "notificationsEnabled")]
        public Boolean? NotificationsEnabled { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public String WorkspaceUuid { get; set; }
    }
}
