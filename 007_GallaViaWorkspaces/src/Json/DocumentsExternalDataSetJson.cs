namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.SetExternalDataV30 (POST /documents/external/data/set).
    /// </summary>
    public class DocumentsExternalDataSetJson : BaseJson
    {
    }
}
