/*
 * Pairs a user email with a list of device strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmailAndDevicesJson : BaseJson
    {
        [JsonProperty(PropertyName = "userEmail")]
        public string UserEmail { get; set; }

        /// <summary>
        /// Starts as an empty list, so an omitted key gives no devices rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "devices")]
        public List<string> Devices { get; set; } = new List<string>();
    }
}
