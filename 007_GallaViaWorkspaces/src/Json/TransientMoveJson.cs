/*
 * Maps a move of sets of document and folder paths in one workspace to TargetPath, tagged with a
 * device type.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientMoveJson : BaseJson {
        /// <summary>
        /// Both path sets start empty, so a move of only documents or only folders can leave the
        /// other set untouched.
        /// </summary>
        public TransientMoveJson() {
            DocumentPaths = new HashSet<string>();
            FolderPaths = new HashSet<string>();
        }

        /// <summary>
        /// Not nullable, so it is always serialized and falls back to the enum's zero value when
        /// unset or absent.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "targetPath")]
        public string TargetPath { get; set; }

        [JsonProperty(PropertyName = "documentPaths")]
        public HashSet<string> DocumentPaths { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; }
    }
}
