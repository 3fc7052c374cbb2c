/*
 * Holds an RSA public key for the RSA-OAEP-256 algorithm as a JSON Web Key, mapping each standard
 * JWK member name onto a property that Newtonsoft reads and writes.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RSAOAEP256Json : BaseJson
    {
        [JsonProperty(PropertyName = "ext")]
    public bool? Ext
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "kty")]
    public string Kty
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "e")]
    public string E
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "key_ops")]
    public List<string> Key_ops
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "alg")]
    public string Alg
    {
        get;
        set;
    }

    /// <summary>
    /// This is the key's modulus. Together with E it makes up the whole public key, and both are
    /// carried as base64url text rather than as numbers.
    /// </summary>
    [JsonProperty(PropertyName = "n")]
    public string N
    {
        get;
        set;
    }
    }
}
