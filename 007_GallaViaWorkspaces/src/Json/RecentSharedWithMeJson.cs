/*
 * Holds only a sort direction flag, which starts false, so a new instance is not ascending.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class RecentSharedWithMeJson : BaseJson
    {
        [JsonProperty(PropertyName = "orderAscending")]
        public Nullable<Boolean> OrderAscending { get; set; } = false;
    }
}
