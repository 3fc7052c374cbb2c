/*
 * Request holding document GUID strings in a HashSet, so duplicate GUIDs collapse when it is
 * deserialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetValidDocumentsGuidsInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }
    }
}
