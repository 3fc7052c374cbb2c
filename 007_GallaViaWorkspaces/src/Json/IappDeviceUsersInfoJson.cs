/*
 * Carries a device's user information as JSON: the active user, a full name, and the available
 * users both as plain strings and as AvailableUserInfoJson entries, each bound to its camel-case
 * key.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class IappDeviceUsersInfoJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "activeUser")]
        public string ActiveUser { get; set; }

        /// <summary>
        /// No initializer, so this list is null when the key is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "availableUserInfo")]
        public List<AvailableUserInfoJson> AvailableUserInfo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Starts as false, not null, so a payload without isToWipe reads as false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isToWipe")]
        [Obsolete]
        public bool? IsToWipe { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "availableUsers")]
        public List<string> AvailableUsers { get; set; } = new List<string>();
    }
}
