namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SharePoint.GetSelectedRoomsV30 (POST /sharepoint/rooms/list).
    /// </summary>
    public class SharePointSiteCollectionIdJson : BaseJson
    {
    }
}
