/*
 * Maps a bulk settings change on sets of document and folder paths in one workspace. It includes a
 * flag on whether descendants should inherit.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientEditFoldersAndDocumentsSettingsBulkJson : BaseJson {
        /// <summary>
        /// Both path sets start empty, and the flag starts false instead of null, so a new instance
        /// serializes explicit values.
        /// </summary>
        public TransientEditFoldersAndDocumentsSettingsBulkJson() {
            DocumentPaths = new HashSet<string>();
            // Nullable but set to false, so only a caller or a payload value of null makes it
            // null.
            MakeDescendantsInherit = false;
            FolderPaths = new HashSet<string>();
        }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "documentPaths")]
        public HashSet<string> DocumentPaths { get; set; }

        [JsonProperty(PropertyName = "makeDescendantsInherit")]
        public bool? MakeDescendantsInherit { get; set; }

        /// <summary>
        /// Each folder path is kept once; adding the same path twice has no effect.
        /// </summary>
        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; }
    }
}
