namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.ListBesSettingsV30 (POST /iapp/bes/settings/list).
    /// </summary>
    public class ListBesSettingsIappRequestJson : BaseJson
    {
    }
}
