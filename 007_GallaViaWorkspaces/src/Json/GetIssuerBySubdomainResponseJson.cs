namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of SAML.GetIssuerBySubdomainV30 (POST /saml/subdomain/issuer).
    /// </summary>
    public class GetIssuerBySubdomainResponseJson : BaseJson
    {
    }
}
