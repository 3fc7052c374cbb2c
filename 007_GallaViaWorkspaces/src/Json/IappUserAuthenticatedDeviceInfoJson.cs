/*
 * Reports one authenticated device of a user: its integer id and UUID, the type string, the last
 * action date, and per-organization status entries.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class IappUserAuthenticatedDeviceInfoJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastActionDate")]
        public DateTime? LastActionDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "typeByAgent")]
        public string TypeByAgent { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceId")]
        public int? DeviceId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceUUID")]
        public string DeviceUUID { get; set; }

        /// <summary>
        /// Starts as an empty list, so a payload without deviceStatusByOrg yields no entries rather
        /// than null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceStatusByOrg")]
        public List<IappDeviceStatusInOrgJson> DeviceStatusByOrg { get; set; } = new List<IappDeviceStatusInOrgJson>();
    }
}
