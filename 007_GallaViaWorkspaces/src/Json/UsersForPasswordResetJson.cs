/*
 * Holds a list of user strings under the JSON key "users"; a list keeps both order and duplicates.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UsersForPasswordResetJson : BaseJson
    {
        [JsonProperty(PropertyName = "users")]
        public List<String> Users { get; set; }
    }
}
