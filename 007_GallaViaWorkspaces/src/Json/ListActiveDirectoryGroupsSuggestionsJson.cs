namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.SearchActiveDirectoryGroupsV30 (POST /organizations/activeDirectory/groups/search).
    /// </summary>
    public class ListActiveDirectoryGroupsSuggestionsJson : BaseJson
    {
    }
}
