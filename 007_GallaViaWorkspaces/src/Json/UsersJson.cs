/*
 * Sends a list of UserJson entries together with a forceAction flag.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UsersJson : BaseJson
    {
        [JsonProperty(PropertyName = "users")]
        public List<UserJson> Users { get; set; }

        /// <summary>
        /// Starts as true unless a caller changes it.
        /// </summary>
        [JsonProperty(PropertyName = "forceAction")]
        public Boolean? ForceAction { get; set; } = true;
    }
}
