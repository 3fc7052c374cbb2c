/*
 * Wraps a list of CustomizeContentJson entries that is null until a caller assigns it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SetCustomizationsInputJson : BaseJson
    {
        [JsonProperty(PropertyName = "customizeContentJsonList")]
        public List<CustomizeContentJson> CustomizeContentJsonList { get; set; }
    }
}
