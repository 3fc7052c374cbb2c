/*
 * Lists the Active Directory group GUIDs to delete in one request. The set starts empty rather
 * than null, and a repeated GUID is kept only once.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DeleteActiveDirectoryGroupListJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ACTIVE_DIRECTORY_GUIDS)]
        public HashSet<string> ActiveDirectoryGuids { get; set; } = new HashSet<string>();
    }
}
