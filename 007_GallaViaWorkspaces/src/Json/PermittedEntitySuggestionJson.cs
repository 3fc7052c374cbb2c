namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.ListPermittedEntitiesSuggestionsV30 (POST /organizations/autocomplete).
    /// </summary>
    public class PermittedEntitySuggestionJson : BaseJson
    {
    }
}
