namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.UsernamePasswordForgotPasswordV30 (POST /authentication/up/password/forgot/initiate).
    /// </summary>
    public class UsernamePasswordForgotPasswordJson : BaseJson
    {
    }
}
