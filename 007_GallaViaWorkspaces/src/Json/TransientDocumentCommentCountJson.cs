/*
 * Maps the two comment counters returned for a document.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentCommentCountJson : BaseJson {

        /// <summary>
        /// Both counts are nullable, so a missing key reads as null, not zero.
        /// </summary>
        [JsonProperty(PropertyName = "commentMentionCount")]
        public int? CommentMentionCount { get; set; }

        [JsonProperty(PropertyName = "commentCount")]
        public int? CommentCount { get; set; }
    }
}
