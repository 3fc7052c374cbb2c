namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SAML.GetIDPDataBySubdomainV30 (POST /saml/subdomain/idp/data/get).
    /// </summary>
    public class GetIDPDataBySubdomainRequestJson : BaseJson
    {
    }
}
