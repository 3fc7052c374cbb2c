namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.IsActiveDirectorySettingsEnabledV30 (POST /organizations/activeDirectory/isEnabled).
    /// </summary>
    public class IsActiveDirectorySettingsEnabledJson : BaseJson
    {
    }
}
