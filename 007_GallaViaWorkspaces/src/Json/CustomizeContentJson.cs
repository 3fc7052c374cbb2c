namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by EmailOrganizationCustomizationJson.CustomizeContentJsonList.
    /// </summary>
    public class CustomizeContentJson : BaseJson
    {
    }
}
