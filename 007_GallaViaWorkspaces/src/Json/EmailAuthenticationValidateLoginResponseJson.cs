namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.EmailAuthenticationValidateLoginV30 (POST /authentication/email/validateLogin).
    /// </summary>
    public class EmailAuthenticationValidateLoginResponseJson : BaseJson
    {
    }
}
