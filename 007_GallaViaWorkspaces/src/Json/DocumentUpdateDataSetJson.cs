/*
 * Update data for one document: its GUID with an optional size and modified date. Both stay null
 * when their keys are absent. Sets of these make up DocumentsUpdateDataSetJson.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class DocumentUpdateDataSetJson : BaseJson
    {
        [JsonProperty(PropertyName = "size")]
        public long? Size { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }
    }
}
