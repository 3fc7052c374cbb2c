namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of OneDriveManagement.AddSiteV30 (POST /transient/onedrive/add/site).
    /// </summary>
    public class AddSiteOutputJson : BaseJson
    {
    }
}
