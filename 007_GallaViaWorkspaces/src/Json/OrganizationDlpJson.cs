namespace GallaVia.Workspaces.Json
{
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of organization DLP data
    /// </summary>
    public class OrganizationDlpJson : BaseJson
    {
        /// <summary>
        /// Gets or sets a value indicating whether Allow action on error (error from DLP, permission issue and etc.)
        /// </summary>
        [JsonProperty(PropertyName = "allowOnInvalidReply")]
        public bool? AllowOnInvalidReply { get; set; }

        /// <summary>
        /// Gets or sets DLP port for communicating with
        /// </summary>
        [JsonProperty(PropertyName = "port")]
        public int? Port { get; set; }

        /// <summary>
        /// Gets or sets Service used in DLP (like HTTP or something else)
        /// </summary>
        [JsonProperty(PropertyName = "service")]
        public string Service { get; set; }

        /// <summary>
        /// Gets or sets Ip or DLP endpoint (server) to communicate with
        /// </summary>
        [JsonProperty(PropertyName = "ip")]
        public string Ip { get; set; }

        /// <summary>
        /// Gets or sets Timeout to wait for DLP reply
        /// </summary>
        [JsonProperty(PropertyName = "timeout")]
        public int? Timeout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether SSL is in use
        /// </summary>
        [JsonProperty(PropertyName = "useSSL")]
        public bool? UseSSL { get; set; }
    }
}
