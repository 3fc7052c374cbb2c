namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.InviteV30 (POST /rooms/).
    /// </summary>
    public class InviteJson : BaseJson
    {
    }
}
