namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.ValidateResetPasswordCredentialsV30 (POST /authentication/up/resetPassword/validateLink).
    /// </summary>
    public class ValidateResetPasswordCredentialsJson : BaseJson
    {
    }
}
