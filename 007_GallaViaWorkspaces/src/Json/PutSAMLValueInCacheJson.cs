namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SAML.PutValueInCacheV30 (POST /saml/cache/put).
    /// </summary>
    public class PutSAMLValueInCacheJson : BaseJson
    {
    }
}
