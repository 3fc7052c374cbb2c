/*
 * One key/value string pair. The parameterless constructor lets serializers create it before
 * filling key and value.
 */
namespace WELSAVO.HTTP.JSON
{
    public class KeyValueJson : BaseJsonMessage
    {
        public string key { get; set; }
        public string value { get; set; }

        public KeyValueJson()
        {
        }

        public KeyValueJson(string myKey, string myValue)
        {
            key = myKey;
            value = myValue;
        }
    }
}
