namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.CopyMultipleDocumentsToExchangeV30 (POST /documents/copy/multiple/exchange/async).
    /// </summary>
    public class CopyMultipleDocumentsToExchangeAsyncJson : BaseJson
    {
    }
}
