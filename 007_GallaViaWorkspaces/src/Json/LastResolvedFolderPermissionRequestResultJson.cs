namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.ListLastResolvedFolderPermissionRequestsV30 (POST /rooms/folders/permissions/requests/listLastResolve).
    /// </summary>
    public class LastResolvedFolderPermissionRequestResultJson : BaseJson
    {
    }
}
