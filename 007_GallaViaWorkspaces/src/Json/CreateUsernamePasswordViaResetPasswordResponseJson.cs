namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.CreateUsernamePasswordAccountViaResetPasswordV30 (POST /authentication/up/account/createViaResetPassword).
    /// </summary>
    public class CreateUsernamePasswordViaResetPasswordResponseJson : BaseJson
    {
    }
}
