namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.SearchExistingActiveDirectoryGroupsV30 (POST /organizations/activeDirectory/groups/searchExisting).
    /// </summary>
    public class ExistingActiveDirectoryGroupSuggestionJson : BaseJson
    {
    }
}
