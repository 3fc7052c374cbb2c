namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.EmailAuthenticationSigninV30 (POST /authentication/email/signin).
    /// </summary>
    public class EmailAuthenticationSigninResponseJson : BaseJson
    {
    }
}
