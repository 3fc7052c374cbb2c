namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.ListPermittedUsersToDocumentV30 (POST /documents/permissions/users/list).
    /// </summary>
    public class PermittedEntityToUserJson : BaseJson
    {
    }
}
