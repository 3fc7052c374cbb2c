/*
 * A request to delete a set of workspace documents by guid, with a device type and a message.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class BulkDeleteWorkspaceDocumentsJson : BaseJson
    {
        /// <summary>
        /// A non-nullable enum, so it takes the enum's zero value when unset.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceType")]
        public Enums.DeviceType DeviceType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        /// <summary>
        /// Defaults to not permanent, while ForceAction defaults to true unless the JSON says
        /// false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isPermanent")]
        public bool? IsPermanent { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
