namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.ListExternalDataV30 (POST /documents/external/data/list).
    /// </summary>
    public class DocumentsExternalDataGetJson : BaseJson
    {
    }
}
