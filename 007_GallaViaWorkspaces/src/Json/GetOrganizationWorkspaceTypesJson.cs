namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetOrganizationWorkspaceTypesV30 (POST /iapp/organization/workspace/types/list).
    /// </summary>
    public class GetOrganizationWorkspaceTypesJson : BaseJson
    {
    }
}
