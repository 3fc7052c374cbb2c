/*
 * Returns a single nullable flag under the key "allowDeleteByMovePermissionsOnly", which is null
 * when unset.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateUsersNotAdminsInWorkspacesResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "allowDeleteByMovePermissionsOnly")]
        public Boolean? AllowDeleteByMovePermissionsOnly { get; set; }
    }
}
