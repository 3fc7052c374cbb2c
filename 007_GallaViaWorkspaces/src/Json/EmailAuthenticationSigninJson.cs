namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.EmailAuthenticationSigninV30 (POST /authentication/email/signin).
    /// </summary>
    public class EmailAuthenticationSigninJson : BaseJson
    {
    }
}
