namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetIdentityProviderForOrganizationV30 (POST /iapp/organization/identityProvider/list).
    /// </summary>
    public class GetIdentityProviderForOrganizationJson : BaseJson
    {
    }
}
