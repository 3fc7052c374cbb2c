namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.GetInviteTextV30 (POST /rooms/).
    /// </summary>
    public class InviteTextJson : BaseJson
    {
    }
}
