namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Iapp.ListMultiIdentityProviderContentV30 (POST /iapp/identityProvider/multi/list).
    /// </summary>
    public class IdentityProviderMultiItemJson : BaseJson
    {
    }
}
