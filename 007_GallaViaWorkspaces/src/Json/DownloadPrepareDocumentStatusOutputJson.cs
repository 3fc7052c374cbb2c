/*
 * Reply to the status request, with the chunked-data preparation status as a string and an
 * optional size that is null when absent.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class DownloadPrepareDocumentStatusOutputJson : BaseJson
    {
        [JsonProperty(PropertyName = "prepareChunkedDataStatus")]
        public String PrepareChunkedDataStatus { get; set; }

        [JsonProperty(PropertyName = "size")]
        public long? Size { get; set; }
    }
}
