/*
 * Carries an RSA public key as a single string under rsaPublicKey.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class PublicKeyJson : BaseJson
    {
        [JsonProperty(PropertyName = "rsaPublicKey")]
        public string RsaPublicKey { get; set; }
    }
}
