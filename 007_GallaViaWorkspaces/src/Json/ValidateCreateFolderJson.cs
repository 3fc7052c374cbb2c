namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.ValidateCreateFolderV30 (POST /rooms/folders/validate).
    /// </summary>
    public class ValidateCreateFolderJson : BaseJson
    {
    }
}
