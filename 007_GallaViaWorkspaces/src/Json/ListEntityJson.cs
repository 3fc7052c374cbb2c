using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list entity
    /// </summary>
    public class ListEntityJson : BaseJson
    {
        /// <param name="wdId">Workspace guid</param>
        [JsonProperty(PropertyName = "wdId")]
        public string WdId { set; get; }
        /// <param name="admins">Workspace admins</param>
        [JsonProperty(PropertyName = "admins")]
        public List<string> Admins { set; get; } = new List<string>();
        /// <param name="absoluteUrl">Sharepoint absolute URL</param>
        [JsonProperty(PropertyName = "absoluteUrl")]
        public string AbsoluteUrl { set; get; }
        /// <param name="lastChangeToken">Sharepoint last change token</param>
        [JsonProperty(PropertyName = "lastChangeToken")]
        public string LastChangeToken { set; get; }
        /// <param name="serverRelativeUrl">Sharepoint server relative URL</param>
        [JsonProperty(PropertyName = "serverRelativeUrl")]
        public string ServerRelativeUrl { set; get; }
        /// <param name="initialSyncStatus">Initial sync status of sharepoint workspace synchronization</param>
        [JsonProperty(PropertyName = "initialSyncStatus")]
        public string InitialSyncStatus { set; get; }
        /// <param name="parentWebAbsoluteUrl">Sharepoint parent web URL</param>
        [JsonProperty(PropertyName = "parentWebAbsoluteUrl")]
        public string ParentWebAbsoluteUrl { set; get; }
        /// <param name="protectAnywhereTemplate">Protect Anywhere template name</param>
        [JsonProperty(PropertyName = "protectAnywhereTemplate")]
        public string ProtectAnywhereTemplate { set; get; }
        /// <param name="title">Workspace title</param>
        [JsonProperty(PropertyName = "title")]
        public string Title { set; get; }
        /// <param name="protectAnywhereUseDlp">If it's true all the documents within the workspace container will be label protected</param>
        [JsonProperty(PropertyName = "protectAnywhereUseDlp")]
        public bool? ProtectAnywhereUseDlp { set; get; }
        /// <param name="spUniqueID">SP Unique ID</param>
        [JsonProperty(PropertyName = "spUniqueID")]
        public string SpUniqueID { set; get; }
    }
}
