namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.SearchActiveDirectoryGroupsV30 (POST /organizations/activeDirectory/groups/search).
    /// </summary>
    public class ActiveDirectoryGroupSuggestionJson : BaseJson
    {
    }
}
