namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Notifications.ListAllEmbeddedNotificationsListV30 (POST /notifications/embedded/all/list).
    /// </summary>
    public class ListAllNotificationsJson : BaseJson
    {
    }
}
