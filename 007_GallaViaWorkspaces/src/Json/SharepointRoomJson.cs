namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ListRoomsByTypeResultJson.Sharepoint.
    /// </summary>
    public class SharepointRoomJson : BaseJson
    {
    }
}
