namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.CreateNewTransientDocumentV30 (POST /transient/workspace/document/new/create).
    /// </summary>
    public class CreateNewTransientDocumentJson : BaseJson
    {
    }
}
