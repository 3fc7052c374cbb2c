namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.ListAuthenticationMethodsV30 (POST /authentication/authenticationMethods/list).
    /// </summary>
    public class ListAuthenticationMethodsJson : BaseJson
    {
    }
}
