/*
 * Carries the distribution list names to validate, plus a room id that is marked obsolete.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateOrganizationDistributionListsJson : BaseJson
    {
        /// <summary>
        /// Has no initializer, so it stays null until set.
        /// </summary>
        [JsonProperty(PropertyName = "listNames")]
        public HashSet<String> ListNames { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        [Obsolete]public Int32? RoomId { get; set; }
    }
}
