/*
 * Describes which embedded notifications to delete, using the nullable All flag, an explicit set
 * of UUIDs that starts empty, and a filter string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class DeleteEmbeddedNotificationJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ALL)]
        public bool? All { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.UUIDS)]
        public HashSet<string> Uuids { get; set; } = new HashSet<string>();
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FILTER)]
        public string Filter { get; set; } = EmbeddedNotificationsFilter.ALL.ToString();
    }
}
