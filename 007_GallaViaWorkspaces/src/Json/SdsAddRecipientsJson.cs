/*
 * Request body pairing a set of document GUIDs with the list of permitted entities to add to them
 * as recipients.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SdsAddRecipientsJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        [JsonProperty(PropertyName = "recipients")]
        public List<PermittedEntityFromUserJson> Recipients { get; set; }
    }
}
