/*
 * Parses three key pairs, one each for the user, the domain and everyone, each holding a private
 * and a public key string; a pair absent from the JSON stays null.
 */
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class GetKeysResponse
    {
        public KeyPair userKeys { get; set; }
        public KeyPair domainKeys { get; set; }
        public KeyPair everyoneKeys { get; set; }

        public static GetKeysResponse CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<GetKeysResponse>(json);
        }
    }

    public class KeyPair
    {
        public string privateKey { get; set; }
        public string publicKey { get; set; }
    }

}
