/*
 * Describes a stored user record: an email, nested details and plans, and two timestamps.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserRecordJson : BaseJson
    {
        /// <summary>
        /// new DateTime() is DateTime.MinValue, so both timestamps start at that value rather than
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "created")]
        public DateTime? Created { get; set; } = new DateTime();

        [JsonProperty(PropertyName = "lastChanged")]
        public DateTime? LastChanged { get; set; } = new DateTime();

        [JsonProperty(PropertyName = "userEmail")]
        public String UserEmail { get; set; }

        [JsonProperty(PropertyName = "userDetails")]
        public UserDetailsAndPlansJson UserDetails { get; set; }
    }
}
