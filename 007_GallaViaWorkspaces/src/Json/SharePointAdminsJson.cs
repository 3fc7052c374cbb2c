namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SharePoint.SetAdminsV30 (POST /sharepoint/admins/set).
    /// </summary>
    public class SharePointAdminsJson : BaseJson
    {
    }
}
