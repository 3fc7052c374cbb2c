namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.SetIdentityProviderForOrganizationV30 (POST /iapp/organization/identityProvider/set).
    /// </summary>
    public class IdentityProviderForOrganizationJson : BaseJson
    {
    }
}
