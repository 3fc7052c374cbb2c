namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SAML.GetIsSingleAccessTokenAllowedV30 (POST /saml/singleUseAccessToken/enabled).
    /// </summary>
    public class GetIsSingleUseAccessTokenAllowedJson : BaseJson
    {
    }
}
