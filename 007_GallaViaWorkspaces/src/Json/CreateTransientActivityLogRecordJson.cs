namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.AddNotificationV30 (POST /transient/workspace/logAction).
    /// </summary>
    public class CreateTransientActivityLogRecordJson : BaseJson
    {
    }
}
