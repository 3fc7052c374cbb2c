namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.CreateUsernamePasswordAccountViaResetPasswordV30 (POST /authentication/up/account/createViaResetPassword).
    /// </summary>
    public class CreateUsernamePasswordViaResetPasswordJson : BaseJson
    {
    }
}
