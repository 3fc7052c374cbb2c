namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of SAML.GetIDPDataBySubdomainV30 (POST /saml/subdomain/idp/data/get).
    /// </summary>
    public class GetIDPDataBySubdomainResponseJson : BaseJson
    {
    }
}
