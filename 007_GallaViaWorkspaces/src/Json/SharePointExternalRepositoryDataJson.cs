using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of SharePoint.DeleteCredentialsV30 (POST /sharepoint/credentials/clear).
    /// </summary>
    public class SharePointExternalRepositoryDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "siteUrl")]
        public string SiteUrl { get; set; }
    }
}
