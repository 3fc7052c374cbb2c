namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Iapp.GetDropboxSettingsV30 (POST /iapp/dropbox/settings/get).
    /// </summary>
    public class GetDropboxSettingsIappResultJson : BaseJson
    {
    }
}
