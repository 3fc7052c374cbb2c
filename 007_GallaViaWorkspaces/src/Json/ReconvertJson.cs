/*
 * Lists GUIDs together with an includeTxt flag that starts false and an officeConversionTimeout
 * value that starts at 150.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ReconvertJson : BaseJson
    {
        /// <summary>
        /// Guids has no starting set, so it stays null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "guids")]
        public HashSet<string> Guids { get; set; }
        [JsonProperty(PropertyName = "includeTxt")]
        public Nullable<bool> IncludeTxt { get; set; } = false;
        [JsonProperty(PropertyName = "officeConversionTimeout")]
        public Nullable<int> OfficeConversionTimeout { get; set; } = 150;
    }
}
