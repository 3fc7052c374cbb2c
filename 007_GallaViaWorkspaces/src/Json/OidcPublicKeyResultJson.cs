namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.GetOIDCPublicKeyV30 (GET /authentication/oidc/jwk/publicKey).
    /// </summary>
    public class OidcPublicKeyResultJson : BaseJson
    {
    }
}
