namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.AddOrganizationWorkspaceRoleV30 (POST /organizations/rooms/roles/add).
    /// </summary>
    public class AddOrganizationWorkspaceRoleRequestJson : BaseJson
    {
    }
}
