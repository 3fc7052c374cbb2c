/*
 * Request body for sending one email about many items at once, chosen by GUID set. It carries a
 * note, subject, on-behalf-of sender and optional immediate and read-confirmation flags.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SendEmailBulkJson : BaseJson
    {
        /// <summary>
        /// Starts empty; repeated GUIDs collapse to one entry.
        /// </summary>
        [JsonProperty(PropertyName = "guids")]
        public HashSet<string> Guids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "note")]
        public string Note { get; set; }

        /// <summary>
        /// Left null by default, unlike the collection above, so an unset value is distinct from
        /// false.
        /// </summary>
        [JsonProperty(PropertyName = "immediate")]
        public bool? Immediate { get; set; }

        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }

        [JsonProperty(PropertyName = "onBehalfOf")]
        public string OnBehalfOf { get; set; }

        [JsonProperty(PropertyName = "readConfirmation")]
        public bool? ReadConfirmation { get; set; }
    }
}
