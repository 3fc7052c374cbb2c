/*
 * Carries download details for a file version: the version, transaction and external UUIDs, a
 * DownloadType value, and a pushFile flag.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class ProtectorDownloadTypeResultJson : BaseJson
    {
        /// <summary>
        /// PushFile starts true, so JSON without the pushFile key reads back as true.
        /// </summary>
        [JsonProperty(PropertyName = "pushFile")]
        public Nullable<Boolean> PushFile { get; set; } = true;
        [JsonProperty(PropertyName = "versionUuid")]
        public String VersionUuid { get; set; }
        [JsonProperty(PropertyName = "transactionUuid")]
        public String TransactionUuid { get; set; }
        [JsonProperty(PropertyName = "externalUUID")]
        public String ExternalUUID { get; set; }
        [JsonProperty(PropertyName = "downloadType")]
        public Nullable<DownloadType> DownloadType { get; set; }
    }
}
