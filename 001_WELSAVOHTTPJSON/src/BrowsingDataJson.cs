/*
 * Holds key/value pairs for a JSON message, built empty, from one pair, or by deserializing a JSON
 * string with JavaScriptSerializer into the public items field.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON {
    public class BrowsingDataJson : BaseJsonMessage
    {
        /// <summary>
        /// Initialized at declaration so the one-pair constructor can add to it immediately.
        /// </summary>
        public List<KeyValueJson> items = new List<KeyValueJson>();

        public BrowsingDataJson()
        {
        }

        public BrowsingDataJson(string key, string value)
        {
            items.Add(new KeyValueJson(key, value));
        }

        public static BrowsingDataJson CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<BrowsingDataJson>(json);
        }

    }
}
