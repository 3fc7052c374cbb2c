/*
 * Request body for emailing documents picked by item ID within one workspace GUID, with a note,
 * subject and on-behalf-of sender.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SendEmailsToIManageDocumentsJson : BaseJson
    {
        /// <summary>
        /// A set with no initializer, so it stays null unless a caller assigns it or the JSON
        /// includes the key.
        /// </summary>
        [JsonProperty(PropertyName = "documentItemIds")]
        public HashSet<string> DocumentItemIds { get; set; }

        [JsonProperty(PropertyName = "note")]
        public string Note { get; set; }

        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }

        [JsonProperty(PropertyName = "onBehalfOf")]
        public string OnBehalfOf { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
