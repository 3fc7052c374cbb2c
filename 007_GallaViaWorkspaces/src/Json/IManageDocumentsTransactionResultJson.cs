namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.CopyDocumentsFromRoomsToExchangeAsyncV30 (POST /imanage/workspace/copy/exchange/async).
    /// </summary>
    public class IManageDocumentsTransactionResultJson : BaseJson
    {
    }
}
