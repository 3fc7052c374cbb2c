/*
 * Request body carrying the text of a support email.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SendSupportEmailJson : BaseJson
    {
        [JsonProperty(PropertyName = "emailBody")]
        public string EmailBody { get; set; }
    }
}
