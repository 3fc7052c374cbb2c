/*
 * Identifies a comment to delete by pairing the document UUID with the comment UUID, each under
 * its own literal key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeleteCommentJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }
        [JsonProperty(PropertyName = "commentUuid")]
        public string CommentUuid { get; set; }
    }
}
