namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by SyncSiteListEntityJson.SiteEntities.
    /// </summary>
    public class SiteEntityJson : BaseJson
    {
    }
}
