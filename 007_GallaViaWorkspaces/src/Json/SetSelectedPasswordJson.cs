/*
 * Request body carrying a chosen password string together with a user address.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetSelectedPasswordJson : BaseJson
    {
        [JsonProperty(PropertyName = "selectedPassword")]
        public string SelectedPassword { get; set; }

        [JsonProperty(PropertyName = "usersAddress")]
        public string UsersAddress { get; set; }
    }
}
