namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.ValidateForgotPasswordCredentialsV30 (POST /authentication/up/password/forgot/validateLink).
    /// </summary>
    public class ValidateForgotPasswordCredentialsJson : BaseJson
    {
    }
}
