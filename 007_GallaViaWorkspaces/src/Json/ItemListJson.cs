using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Base class for lists from the Workspaces REST APIs. Turns out that different APIs can create and parse slightly
    /// different JSON no matter what we do, so we CAN'T just assume `{"total": 2, "items": []}` and
    /// often the items get returned inside other objects without the Total, and so on.
    /// </summary>
    /// <typeparam name="T">The type that is in the items.</typeparam>
    public class ItemListJson<T> : BaseJson
    {
        /// <summary>
        /// Total can exceed Items.Count when the list is one page of a larger result.
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public int Total { get; set; }

        [JsonProperty(PropertyName = "items")]
        public List<T> Items { get; set; } = new List<T>();

        /// <summary>
        /// Json.NET uses this constructor and then fills in whichever properties are present; Items
        /// stays empty rather than null.
        /// </summary>
        public ItemListJson()
        {
            Total = 0;
        }

        public ItemListJson(int total, List<T> items)
        {
            Total = total;
            // Stores the caller's list as given, so a null argument leaves Items null.
            Items = items;
        }
    }
}
