/*
 * Describes an upload request body. It carries a device type, a list of document GUIDs and a
 * separate list of document paths, a redirect URL and the workspace UUID.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocuSignUploadJson : BaseJson
    {
        /// <summary>
        /// DeviceType is a non-nullable enum, so a body without deviceType yields the enum's zero
        /// value instead of null.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "documentGuids")]
        public List<string> DocumentGuids { get; set; }

        [JsonProperty(PropertyName = "redirectURL")]
        public string RedirectURL { get; set; }

        [JsonProperty(PropertyName = "documentPaths")]
        public List<string> DocumentPaths { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }
    }
}
