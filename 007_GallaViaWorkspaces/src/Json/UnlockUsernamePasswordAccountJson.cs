namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.UnlockUsernamePasswordAccountV30 (POST /authentication/up/unlock).
    /// </summary>
    public class UnlockUsernamePasswordAccountJson : BaseJson
    {
    }
}
