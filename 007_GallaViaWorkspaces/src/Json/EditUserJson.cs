/*
 * Carries a user edit in which the timezone offset, notification setting and user name each have a
 * paired update flag. Each flag defaults to false. The language field has no such flag.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditUserJson : BaseJson
    {
        [JsonProperty(PropertyName = "timezoneOffset")]
        public int? TimezoneOffset { get; set; }

        /// <summary>
        /// Defaults to false, so a payload that omits this key reads false, not null. The other
        /// update flags below behave the same way.
        /// </summary>
        [JsonProperty(PropertyName = "updateTimezoneOffset")]
        public bool? UpdateTimezoneOffset { get; set; } = false;

        [JsonProperty(PropertyName = "language")]
        public string Language { get; set; }

        [JsonProperty(PropertyName = "sendNotifications")]
        public bool? SendNotifications { get; set; }

        [JsonProperty(PropertyName = "updateSendNotifications")]
        public bool? UpdateSendNotifications { get; set; } = false;

        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "updateUserName")]
        public bool? UpdateUserName { get; set; } = false;
    }
}
