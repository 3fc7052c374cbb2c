/*
 * Request for authentication links for one email address.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RetrieveAuthenticationLinksJson : BaseJson
    {
        [JsonProperty(PropertyName = "emailAddress")]
    public string EmailAddress
    {
        get;
        set;
    }

            /// <summary>
            /// Count reads as 1 when the JSON omits it, but an explicit null overrides that
            /// default.
            /// </summary>
            [JsonProperty(PropertyName = "count")]
    public int? Count { get; set; } = 1;
    }
}
