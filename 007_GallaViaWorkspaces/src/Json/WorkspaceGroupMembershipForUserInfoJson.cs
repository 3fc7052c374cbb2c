/*
 * Carries the name of one group a user belongs to.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class WorkspaceGroupMembershipForUserInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }
    }
}
