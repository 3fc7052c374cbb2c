/*
 * The display name and email of a user, serialized as "name" and "email".
 */
namespace GallaVia.Workspaces.Json
{
    public class AvailableUserInfoJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
