namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.AddDocumentPermissionRequestV30 (POST /documents/permissions/requests/add).
    /// </summary>
    public class AddDocumentPermissionRequestJson : BaseJson
    {
    }
}
