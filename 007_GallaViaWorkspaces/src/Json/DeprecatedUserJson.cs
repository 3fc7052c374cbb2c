/*
 * Carries a user's email and user name under keys from WorkspacesSdkHelper. Both strings are null
 * until set.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeprecatedUserJson : BaseJson
    {
        /// <summary>
        /// User address
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.USER_EMAIL)]
        public string UserEmail { get; set; }

        [JsonProperty(PropertyName = WorkspacesSdkHelper.USER_NAME)]
        public string UserName { get; set; }
    }
}
