namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.GetSubdomainDefaultCustomizationV30 (POST /organizations/customizations/subdomain/default/list).
    /// </summary>
    public class SubdomainNameJson : BaseJson
    {
    }
}
