namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.ListExternalDataV30 (POST /documents/external/data/list).
    /// </summary>
    public class DocumentsExternalDataJson : BaseJson
    {
    }
}
