/*
 * Page of activity records; Total is a separate nullable count, and nothing here keeps it equal to
 * Activities.Count, which starts as an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     Represents Activity Log Json object
    /// </summary>
    public class ActivityLogJson : BaseJson
    {
        [JsonProperty(PropertyName = "total")]
        public int? Total { get; set; }

        [JsonProperty(PropertyName = "activities")]
        public List<ActivityLogRecordJson> Activities { get; set; } = new List<ActivityLogRecordJson>();
    }
}
