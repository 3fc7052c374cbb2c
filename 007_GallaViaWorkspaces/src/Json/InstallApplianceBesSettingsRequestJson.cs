namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ApplianceInstallJson.BesSettings.
    /// </summary>
    public class InstallApplianceBesSettingsRequestJson : BaseJson
    {
    }
}
