namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of SAML.GetIsSingleAccessTokenAllowedV30 (POST /saml/singleUseAccessToken/enabled).
    /// </summary>
    public class GetIsSingleUseAccessTokenAllowedResultJson : BaseJson
    {
    }
}
