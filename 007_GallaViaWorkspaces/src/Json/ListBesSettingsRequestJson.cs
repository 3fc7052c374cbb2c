namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list BES settings
    /// </summary>
    public class ListBesSettingsRequestJson : BaseJson
    {
        // Empty
    }
}
