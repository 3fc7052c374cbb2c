namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.CopyDocumentsFromRoomsToExchangeAsyncV30 (POST /transient/workspace/copy/exchange/async).
    /// </summary>
    public class CopyTransientDocumentToExchangeAsyncJson : BaseJson
    {
    }
}
