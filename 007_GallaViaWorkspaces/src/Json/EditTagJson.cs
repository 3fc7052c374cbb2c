/*
 * Pairs a tag's current name with a new name in one JSON body for a tag edit.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditTagJson : BaseJson
    {
        [JsonProperty(PropertyName = "newName")]
        public string NewName { get; set; }

        [JsonProperty(PropertyName = "currentName")]
        public string CurrentName { get; set; }
    }
}
