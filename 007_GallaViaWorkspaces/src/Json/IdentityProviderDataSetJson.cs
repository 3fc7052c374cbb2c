namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.CreateIdentityProviderV30 (POST /iapp/identityProvider/create).
    /// </summary>
    public class IdentityProviderDataSetJson : BaseJson
    {
    }
}
