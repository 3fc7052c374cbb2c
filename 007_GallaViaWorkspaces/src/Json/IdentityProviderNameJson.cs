namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.DeleteIdentityProviderV30 (POST /iapp/identityProvider/delete).
    /// </summary>
    public class IdentityProviderNameJson : BaseJson
    {
    }
}
