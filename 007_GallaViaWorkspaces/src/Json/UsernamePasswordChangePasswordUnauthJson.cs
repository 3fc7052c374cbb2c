namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.UsernamePasswordChangePasswordUnauthV30 (POST /authentication/up/password/unauth/edit).
    /// </summary>
    public class UsernamePasswordChangePasswordUnauthJson : BaseJson
    {
    }
}
