namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CopyDocumentsFromRoomsToExchangeV30 (POST /rooms/copy/exchange) and of
    /// Rooms.CopyDocumentsFromRoomsToExchangeAsyncV30 (POST /rooms/copy/exchange/async).
    /// </summary>
    public class CopyDocumentFromRoomJson : BaseJson
    {
    }
}
