/*
 * Pairs a document GUID with a set of user addresses. The set is null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAndUsersJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.USER_ADDRESSES)]
        public HashSet<string> UserAddresses { get; set; }
        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }
    }
}
