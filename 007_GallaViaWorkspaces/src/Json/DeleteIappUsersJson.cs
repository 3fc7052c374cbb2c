/*
 * Lists the user addresses to delete. The set has no initializer, so it is null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DeleteIappUsersJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.USERS_ADDRESSES)]
        public HashSet<string> UsersAddresses { get; set; }
    }
}
