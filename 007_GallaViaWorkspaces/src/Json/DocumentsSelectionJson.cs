/*
 * Selection bodies that name the documents an action applies to. DocumentsSelectionJson holds
 * document GUIDs and a forceAction flag, and DocumentsSelectionSdsJson adds an optional document
 * filter. DocumentsSelectionVdrJson is a separate class that can also name folders by GUID,
 * numeric id or path.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentsSelectionJson : BaseJson
    {
        /// <summary>
        /// Starts as an empty set, so a body with no documentGuids gives an empty selection instead
        /// of null, and duplicate GUIDs collapse into one.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        /// <summary>
        /// forceAction is true when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }

    public class DocumentsSelectionSdsJson : DocumentsSelectionJson
    {
        [JsonProperty(PropertyName = "documentFilter")]
        public ApiDocumentFilter? DocumentFilter { get; set; }
    }

    /// <summary>
    /// Does not inherit DocumentsSelectionJson, so it repeats documentGuids and forceAction with
    /// the same empty-set and true defaults.
    /// </summary>
    public class DocumentsSelectionVdrJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderGuids")]
        public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderIds")]
        public HashSet<int> FolderIds { get; set; } = new HashSet<int>();

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
