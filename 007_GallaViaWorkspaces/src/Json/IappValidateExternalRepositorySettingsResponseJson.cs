/*
 * Reports the result of validating external repository settings: a numeric error code, a message,
 * a parameter string and an EntityStatusCode.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappValidateExternalRepositorySettingsResponseJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "errorCode")]
        public int? ErrorCode { get; set; }

        /// <summary>
        /// Preset to a fixed sentence, so an instance serialized without setting Message carries
        /// that text, and a payload without message keeps it too.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "message")]
        public string Message { get; set; } = "This operation is irrelevant for the selected repository";

        [Newtonsoft.Json.JsonProperty(PropertyName = "parameters")]
        public string Parameters { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "statusCode")]
        public EntityStatusCode? StatusCode { get; set; }
    }
}
