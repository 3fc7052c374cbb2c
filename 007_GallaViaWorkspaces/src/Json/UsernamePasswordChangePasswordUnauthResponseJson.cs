namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.UsernamePasswordChangePasswordUnauthV30 (POST /authentication/up/password/unauth/edit).
    /// </summary>
    public class UsernamePasswordChangePasswordUnauthResponseJson : BaseJson
    {
    }
}
