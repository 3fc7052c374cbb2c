namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.EmailAuthenticationValidateLoginV30 (POST /authentication/email/validateLogin).
    /// </summary>
    public class EmailAuthenticationValidateLoginJson : BaseJson
    {
    }
}
