/*
 * Request body for one email: a recipient list, note, subject, on-behalf-of sender and a
 * read-confirmation flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SendEmailJson : BaseJson
    {
        /// <summary>
        /// Starts empty and, as a list, keeps recipients in order including duplicates.
        /// </summary>
        [JsonProperty(PropertyName = "recipients")]
        public List<string> Recipients { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "note")]
        public string Note { get; set; }

        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }

        [JsonProperty(PropertyName = "onBehalfOf")]
        public string OnBehalfOf { get; set; }

        /// <summary>
        /// Defaults to false rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "readConfirmation")]
        public bool? ReadConfirmation { get; set; } = false;
    }
}
