namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A workspace entity as the server sends it in counted lists (known type of JsonConversion).
    /// </summary>
    public class CountingRoomEntityJson : BaseJson
    {
    }
}
