namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.AddOrganizationWorkspaceRoleV30 (POST /organizations/rooms/roles/add).
    /// </summary>
    public class AddOrganizationWorkspaceRoleResponseJson : BaseJson
    {
    }
}
