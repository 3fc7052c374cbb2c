namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.ValidateForgotPasswordSecretAnswerV30 (POST /authentication/up/password/forgot/validate/answer).
    /// </summary>
    public class ValidateForgotPasswordAnswerJson : BaseJson
    {
    }
}
