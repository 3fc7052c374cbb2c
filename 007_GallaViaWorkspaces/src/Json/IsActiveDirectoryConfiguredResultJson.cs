namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.IsActiveDirectorySettingsEnabledV30 (POST /organizations/activeDirectory/isEnabled).
    /// </summary>
    public class IsActiveDirectoryConfiguredResultJson : BaseJson
    {
    }
}
