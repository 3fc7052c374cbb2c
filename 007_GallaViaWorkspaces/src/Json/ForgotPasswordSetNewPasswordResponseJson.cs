namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.SetForgotPasswordNewPasswordV30 (POST /authentication/up/password/forgot/set).
    /// </summary>
    public class ForgotPasswordSetNewPasswordResponseJson : BaseJson
    {
    }
}
