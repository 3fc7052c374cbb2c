using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents the output of registering to push notifications data.
    /// </summary>
    public class RegisterUserForPushNotificationJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the device unique identifier returns from the OEM service.
        /// </summary>
        [JsonProperty(PropertyName = "deviceToken")]
        public string DeviceToken { get; set; }
    }
}
