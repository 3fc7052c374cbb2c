using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents the needed request parameters required for refreshing the access token.
    /// <example>
    /// <code>
    /// <b>e.g.</b>
    /// <see cref="WorkspacesSDK.RefreshDevice(string, string, string, GallaVia.Workspaces.Enums.DeviceType, string, string, string, string)"/>
    /// <see cref="WorkspacesSDK.RefreshDeviceV2(string, string, GallaVia.Workspaces.Utils.Request.RefreshDeviceRequest)"/>
    /// </code>
    /// </example>
    /// </summary>
    public class RefreshCodeInputJson : BaseJson
    {
        /// <summary>
        /// The redirect for oauth.
        /// </summary>
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }

        /// <summary>
        /// The client identifier.
        /// </summary>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }

        /// <summary>
        /// The refresh code token.
        /// </summary>
        [JsonProperty(PropertyName = "refreshCode")]
        public string RefreshCode { get; set; }
    }
}
