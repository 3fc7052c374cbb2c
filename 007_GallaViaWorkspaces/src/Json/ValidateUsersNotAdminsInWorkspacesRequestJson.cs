/*
 * Names users by address and by uuid in two separate sets, both starting empty, for a check that
 * those users are not workspace admins.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateUsersNotAdminsInWorkspacesRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddresses")]
        public HashSet<String> UserAddresses { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "userUuids")]
        public HashSet<String> UserUuids { get; set; } = new HashSet<String>();
    }
}
