namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.SetForgotPasswordNewPasswordV30 (POST /authentication/up/password/forgot/set).
    /// </summary>
    public class ForgotPasswordSetNewPasswordJson : BaseJson
    {
    }
}
