namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by EditIdpClientSettingsJson.RefreshTokenTTL.
    /// </summary>
    public class SimpleNaturalIntegerJson : BaseJson
    {
    }
}
