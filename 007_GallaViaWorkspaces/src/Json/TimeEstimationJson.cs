/*
 * Carries the seconds left as an int?, which is null when the server omits it.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TimeEstimationJson : BaseJson
    {
        [JsonProperty(PropertyName = "secondsLeft")]
        public int? SecondsLeft { get; set; }
    }
}
