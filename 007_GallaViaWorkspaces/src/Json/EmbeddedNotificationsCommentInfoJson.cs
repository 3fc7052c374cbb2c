/*
 * Describes one comment attached to a notification. It gives the comment's uuid, its parent
 * reference, its text and the uuid of the owning notification, all as strings.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmbeddedNotificationsCommentInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "commentParent")]
        public string CommentParent { get; set; }

        [JsonProperty(PropertyName = "commentData")]
        public string CommentData { get; set; }

        [JsonProperty(PropertyName = "commentUuid")]
        public string CommentUuid { get; set; }

        [JsonProperty(PropertyName = "notificationUuid")]
        public string NotificationUuid { get; set; }
    }
}
