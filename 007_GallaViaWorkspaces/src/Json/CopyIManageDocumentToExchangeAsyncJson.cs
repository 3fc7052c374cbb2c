namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.CopyDocumentsFromRoomsToExchangeAsyncV30 (POST /imanage/workspace/copy/exchange/async).
    /// </summary>
    public class CopyIManageDocumentToExchangeAsyncJson : BaseJson
    {
    }
}
