/*
 * Request body for sharing a document annotation. It names the annotating user's address and a
 * list of addresses to share with, plus a direct-members flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ShareDocumentAnnotationForiOSJson : BaseJson
    {
        [JsonProperty(PropertyName = "annotatingUserAddress")]
        public string AnnotatingUserAddress { get; set; }

        [JsonProperty(PropertyName = "userAddressesToShareWith")]
        public List<string> UserAddressesToShareWith { get; set; } = new List<string>();

        /// <summary>
        /// Defaults to false rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "shareWithUsersAsDirectMembers")]
        public bool? ShareWithUsersAsDirectMembers { get; set; } = false;
    }
}
