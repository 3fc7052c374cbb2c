namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of SharePoint.GetSelectedRoomsV30 (POST /sharepoint/rooms/list).
    /// </summary>
    public class SiteListEntityJson : BaseJson
    {
    }
}
