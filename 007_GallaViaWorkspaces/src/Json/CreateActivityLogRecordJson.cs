namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.AddNotificationV30 (POST /documents/{guid}/logAction).
    /// </summary>
    public class CreateActivityLogRecordJson : BaseJson
    {
    }
}
