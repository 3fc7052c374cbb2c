/*
 * Holds browsing items from JSON in a set that starts empty, so the set is non-null unless the
 * payload sends null explicitly.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserBrowsingDataJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "items")]
        public HashSet<UserBrowsingDataItemJson> Items { get; set; } = new HashSet<UserBrowsingDataItemJson>();

        #endregion
    }
}
