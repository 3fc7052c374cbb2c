namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Iapp.GetBoxSettingsV30 (POST /iapp/box/settings/get).
    /// </summary>
    public class GetBoxSettingsIappResultJson : BaseJson
    {
    }
}
