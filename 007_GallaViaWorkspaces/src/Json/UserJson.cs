/*
 * Links a user's id and email to a nested UserDetailsJson. UserDetails is null when absent, so its
 * Roles and Aliases are reachable only after a null check.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "userUuid")]
        public string UserUuid { get; set; }

        [JsonProperty(PropertyName = "userEmail")]
        public string UserEmail { get; set; }

        [JsonProperty(PropertyName = "userDetails")]
        public UserDetailsJson UserDetails { get; set; }

        #endregion
    }
}
