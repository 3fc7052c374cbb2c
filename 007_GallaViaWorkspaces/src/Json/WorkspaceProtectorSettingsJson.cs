/*
 * Carries protector settings for one workspace, named by both a GUID string and an int id, with
 * the template name and on/off flags for the protector and DLP validation. Every field is
 * nullable.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class WorkspaceProtectorSettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "templateName")]
        public ProtectAnywhereTemplateName? TemplateName { get; set; }

        [JsonProperty(PropertyName = "enableProtector")]
        public bool? EnableProtector { get; set; }

        [JsonProperty(PropertyName = "enableDlpValidation")]
        public bool? EnableDlpValidation { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
