namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.ActivateUsernamePasswordAccountV30 (POST /authentication/up/account/activate).
    /// </summary>
    public class ActivateUsernamePasswordAccountJson : BaseJson
    {
    }
}
