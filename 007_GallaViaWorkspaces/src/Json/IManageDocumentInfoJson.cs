namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.GetDocumentInfoV30 (POST /imanage/workspace/document/info).
    /// </summary>
    public class IManageDocumentInfoJson : BaseJson
    {
    }
}
