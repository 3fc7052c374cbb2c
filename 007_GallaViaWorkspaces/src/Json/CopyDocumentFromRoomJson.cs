namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CopyDocumentsFromRoomsToExchangeV30 (POST /rooms/copy/exchange).
    /// </summary>
    public class CopyDocumentFromRoomJson : BaseJson
    {
    }
}
