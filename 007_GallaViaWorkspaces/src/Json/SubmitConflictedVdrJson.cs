using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A conflicted copy submitted into a room, with the same fields as SubmitVersionVdrJson.
    /// </summary>
    public class SubmitConflictedVdrJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "contentGuid")]
        public string ContentGuid { get; set; }

        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "docGuid")]
        public string DocGuid { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }
    }
}
