using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// DTO class used when { <see cref="RemoveDocumentsTagValuesRequest.TagValueList"/> } is true.
    /// </summary>
    public class RemoveDocumentsTagValuesJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the list of document GUIDs.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all values could be removed or not.
        /// </summary>
        [JsonProperty(PropertyName = "removeAllValues")]
        public bool? RemoveAllValues { get; set; } = false;

        /// <summary>
        /// Gets or sets the <see cref = "TagListRemoveJson"/>.
        /// </summary>
        [JsonProperty(PropertyName = "tagValueList")]
        public TagListRemoveJson TagValueList { get; set; }
    }
}
