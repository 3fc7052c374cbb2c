/*
 * One list entry in a sync payload, holding its identifiers, URLs, last change token and initial
 * sync status as plain strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SyncListEntityJson : BaseJson
    {
        [JsonProperty(PropertyName = "spUniqueID")]
        public string SpUniqueID { get; set; }
        [JsonProperty(PropertyName = "serverRelativeUrl")]
        public string ServerRelativeUrl { get; set; }
        [JsonProperty(PropertyName = "parentWebAbsoluteUrl")]
        public string ParentWebAbsoluteUrl { get; set; }
        [JsonProperty(PropertyName = "initialSyncStatus")]
        public string InitialSyncStatus { get; set; }
        [JsonProperty(PropertyName = "absoluteUrl")]
        public string AbsoluteUrl { get; set; }
        [JsonProperty(PropertyName = "lastChangeToken")]
        public string LastChangeToken { get; set; }
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
        [JsonProperty(PropertyName = "wdId")]
        public string WdId { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can iterate without a null check when admins is
        /// absent. Under Newtonsoft's default object creation handling, items from JSON are added
        /// to this instance, and an explicit null still replaces it.
        /// </summary>
        [JsonProperty(PropertyName = "admins")]
        public List<string> Admins { get; set; } = new List<string>();
    }
}
