/*
 * Batch update body made of a device type plus a set of DocumentUpdateDataSetJson entries. The set
 * is null when absent, and deviceType falls back to the enum's zero value.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentsUpdateDataSetJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "documentsUpdateDatas")]
        public HashSet<DocumentUpdateDataSetJson> DocumentsUpdateDatas { get; set; }
    }
}
