/*
 * Maps the path and workspace GUID used to look up user mentions in unread document comments.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GallaVia.Workspaces.Json {
    public class TransientListUserMentionInUnreadDocumentCommentsJson : BaseJson {

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
