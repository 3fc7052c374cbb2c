/*
 * Groups three key pairs, for everyone, the user and the domain, as a JSON object. Each pair is
 * read independently and stays null if its key is missing.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserKeysJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "everyoneKeys")]
        public KeyPairJson EveryoneKeys { get; set; }

        [JsonProperty(PropertyName = "userKeys")]
        public KeyPairJson UserKeys { get; set; }

        [JsonProperty(PropertyName = "domainKeys")]
        public KeyPairJson DomainKeys { get; set; }

        #endregion
    }
}
