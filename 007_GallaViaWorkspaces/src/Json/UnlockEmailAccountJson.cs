namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.UnlockEmailAccountV30 (POST /authentication/email/unlock).
    /// </summary>
    public class UnlockEmailAccountJson : BaseJson
    {
    }
}
