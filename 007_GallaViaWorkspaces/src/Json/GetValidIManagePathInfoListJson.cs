/*
 * Request wrapping an ordered list of ValidIManagePathInfoJson entries under a key identical to
 * the property name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetValidIManagePathInfoListJson : BaseJson
    {
        [JsonProperty(PropertyName = "validIManagePathInfoListJson")]
        public List<ValidIManagePathInfoJson> ValidIManagePathInfoListJson { get; set; }
    }
}
