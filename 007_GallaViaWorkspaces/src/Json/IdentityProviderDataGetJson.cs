namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Iapp.CreateIdentityProviderV30 (POST /iapp/identityProvider/create).
    /// </summary>
    public class IdentityProviderDataGetJson : BaseJson
    {
    }
}
