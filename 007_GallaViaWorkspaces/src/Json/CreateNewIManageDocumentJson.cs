namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.CreateIManageDocumentV30 (POST /imanage/workspace/document/new/create).
    /// </summary>
    public class CreateNewIManageDocumentJson : BaseJson
    {
    }
}
