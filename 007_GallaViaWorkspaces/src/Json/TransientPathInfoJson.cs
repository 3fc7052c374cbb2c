/*
 * Maps the permission state of one path: an inheritance flag, a permission set and the
 * capabilities that apply there.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientPathInfoJson : BaseJson {
        public TransientPathInfoJson() {
            // Capabilities start as an empty set, so a missing key gives an empty set, not null.
            PathCapabilities = new HashSet<WorkspaceCapabilityType>();
        }

        [JsonProperty(PropertyName = "isPermissionsInherited")]
        public bool? IsPermissionsInherited { get; set; }

        /// <summary>
        /// Null when the payload omits "permissions".
        /// </summary>
        [JsonProperty(PropertyName = "permissions")]
        public PermissionSetJson Permissions { get; set; }

        [JsonProperty(PropertyName = "pathCapabilities")]
        public HashSet<WorkspaceCapabilityType> PathCapabilities { get; set; }
    }
}
