using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Works like ItemListJson but also has the properties required to work paging.
    /// </summary>
    /// <typeparam name="T">The type that is in the items.</typeparam>
    public class PagingItemListJson<T> : ItemListJson<T>
    {
        [JsonProperty(PropertyName = "offset")]
        public int Offset { get; set; }

        /// <summary>
        /// Needed by Json.NET; Offset stays 0 when it is missing from the JSON.
        /// </summary>
        public PagingItemListJson() { }

        /// <summary>
        /// Convenience constructor since we're usually setting all these anyway when we create these.
        /// </summary>
        public PagingItemListJson(int offset, int total, List<T> items)
            : base(total, items)
        {
            // Example: offset 20, total 55 with 20 items means items 21 to 40 of 55.
            Offset = offset;
        }
    }
}
