namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.AddNotificationV30 (POST /imanage/workspace/logAction).
    /// </summary>
    public class CreateIManageActivityLogRecordJson : BaseJson
    {
    }
}
