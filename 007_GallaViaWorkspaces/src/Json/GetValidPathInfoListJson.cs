/*
 * Request wrapping an ordered list of ValidPathInfoJson entries. The list is null when the key is
 * omitted.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetValidPathInfoListJson : BaseJson
    {
        [JsonProperty(PropertyName = "validPathInfoListJson")]
        public List<ValidPathInfoJson> ValidPathInfoListJson { get; set; }
    }
}
