using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by DeviceLogJson.Records.
    /// </summary>
    public class DeviceLogRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = "level")]
        public string Level { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
    }
}
