namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.AutocompleteGwtV30 (GET /organizations/autocomplete/exchange).
    /// </summary>
    public class ExchangeRecipientSuggestionJson : BaseJson
    {
    }
}
