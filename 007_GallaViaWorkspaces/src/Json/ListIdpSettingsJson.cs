namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to the list of idp settings in the tenant.
    /// </summary>
    public class ListIdpSettingsJson : BaseJson
    {
        // Empty
    }
}
