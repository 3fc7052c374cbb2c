/*
 * Carries a pin's update flag and update time, both nullable, so either can be left unset.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserPinJson : BaseJson
    {
        [JsonProperty(PropertyName = "canUpdate")]
        public Boolean? CanUpdate { get; set; }

        [JsonProperty(PropertyName = "pinUpdateDate")]
        public DateTime? PinUpdateDate { get; set; }
    }
}
