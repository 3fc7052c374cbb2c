namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.ExportActivityLogV30 (POST /imanage/workspace/activityLog/csv/create).
    /// </summary>
    public class GetIManageDocumentActivityLogRequestJson : BaseJson
    {
    }
}
