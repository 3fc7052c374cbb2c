/*
 * Holds one user's permission entry, with each property mapped to the JSON key given in its
 * JsonProperty attribute.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserPermissionJson : BaseJson
    {
        [JsonProperty(PropertyName = "permission")]
        public PermissionFromUserJson Permission { get; set; }

        [JsonProperty(PropertyName = "user")]
        public String User { get; set; }

        /// <summary>
        /// Starts as RECEIPIENTS_ONLY, not null, whenever the object is constructed.
        /// </summary>
        [JsonProperty(PropertyName = "whoCanView")]
        public WhoCanView? WhoCanView { get; set; } = Enums.WhoCanView.RECEIPIENTS_ONLY;
    }
}
