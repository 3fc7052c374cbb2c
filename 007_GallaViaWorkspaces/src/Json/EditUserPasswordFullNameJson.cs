/*
 * Wraps a single fullName value as a JSON body.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditUserPasswordFullNameJson : BaseJson
    {
        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }

    }
}
