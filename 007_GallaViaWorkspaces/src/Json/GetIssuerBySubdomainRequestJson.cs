namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SAML.GetIssuerBySubdomainV30 (POST /saml/subdomain/issuer).
    /// </summary>
    public class GetIssuerBySubdomainRequestJson : BaseJson
    {
    }
}
