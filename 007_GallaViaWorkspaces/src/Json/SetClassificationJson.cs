/*
 * Request body assigning one classification string to every document in a GUID set.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SetClassificationJson : BaseJson
    {
        /// <summary>
        /// Has no initializer, so it stays null unless assigned; repeated GUIDs collapse.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        [JsonProperty(PropertyName = "classification")]
        public string Classification { get; set; }
    }
}
