/*
 * Holds one storage report row, keyed by user address, UUID and domain, with a total files size.
 * The string members start null, and the size is a nullable double.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class QuicksendStorageReportRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }
        [JsonProperty(PropertyName = "userUUID")]
        public string UserUUID { get; set; }
        [JsonProperty(PropertyName = "userDomain")]
        public String UserDomain { get; set; }
        [JsonProperty(PropertyName = "totalFilesSize")]
        public Nullable<Double> TotalFilesSize { get; set; }
    }
}
