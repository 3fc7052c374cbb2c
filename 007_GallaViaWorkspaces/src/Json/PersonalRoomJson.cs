namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ListRoomsByTypeResultJson.Creator.
    /// </summary>
    public class PersonalRoomJson : BaseJson
    {
    }
}
