/*
 * Request pairing a set of document GUIDs with one tag list; neither has an initializer, so both
 * stay null unless assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class AddDocumentsTagValuesJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        [JsonProperty(PropertyName = "tagValueList")]
        public TagListJson TagValueList { get; set; }
    }
}
