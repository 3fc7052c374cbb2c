namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by EmailOrganizationCustomizationJson.DefaultLanguageMessageJsonList.
    /// </summary>
    public class LanguageMessageJson : BaseJson
    {
    }
}
