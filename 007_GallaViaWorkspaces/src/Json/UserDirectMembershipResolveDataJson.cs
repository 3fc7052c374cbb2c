/*
 * Pairs a role string with a folder permissions template for resolving direct membership, as JSON;
 * either stays null when its key is absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserDirectMembershipResolveDataJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "permissionsTemplate")]
        public PermissionsTemplateForFolderRequestJson PermissionsTemplate { get; set; }

        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        #endregion
    }
}
