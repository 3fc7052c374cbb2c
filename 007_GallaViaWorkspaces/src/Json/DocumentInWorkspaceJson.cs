namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.IsGuidInWorkspaceV30 (POST /documents/permissions/requests/isWorkspace).
    /// </summary>
    public class DocumentInWorkspaceJson : BaseJson
    {
    }
}
