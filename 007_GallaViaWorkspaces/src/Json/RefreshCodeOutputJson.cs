using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents the response of refreshing the access and refresh tokens.
    /// <example>
    /// <code>
    /// <b>e.g.</b>
    /// <see cref="WorkspacesSDK.RefreshDevice(string, string, string, GallaVia.Workspaces.Enums.DeviceType, string, string, string, string)"/>
    /// <see cref="WorkspacesSDK.RefreshDeviceV2(string, string, GallaVia.Workspaces.Utils.Request.RefreshDeviceRequest)"/>
    /// </code>
    /// </example>
    /// </summary>
    public class RefreshCodeOutputJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the access token code returned by the refresh; RefreshCode below holds the
        /// refresh token to send on the next refresh.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        [JsonProperty(PropertyName = "refreshCode")]
        public string RefreshCode { get; set; }
    }
}
