namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SharePoint.GetURLSubSitesV30 (POST /sharepoint/sites/list).
    /// </summary>
    public class SharePointURLSubSitesJson : BaseJson
    {
    }
}
