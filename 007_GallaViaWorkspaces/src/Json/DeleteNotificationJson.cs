/*
 * Selects the notifications to delete, either through the nullable All flag or through an explicit
 * UUID set that starts empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DeleteNotificationJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ALL)]
        public bool? All { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.UUIDS)]
        public HashSet<string> Uuids { get; set; } = new HashSet<string>();
    }
}
