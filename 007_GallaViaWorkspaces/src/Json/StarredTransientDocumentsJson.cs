namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.StarDocumentsV30 (POST /transient/workspace/documents/star).
    /// </summary>
    public class StarredTransientDocumentsJson : BaseJson
    {
    }
}
