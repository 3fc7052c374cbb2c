/*
 * Groups list and site entities under one site-collection id and repository name. Neither list is
 * initialized, so each is null when its key is missing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SyncSiteListEntityJson : BaseJson
    {
        [JsonProperty(PropertyName = "listEntities")]
        public List<SyncListEntityJson> ListEntities { get; set; }
        [JsonProperty(PropertyName = "siteEntities")]
        public List<SiteEntityJson> SiteEntities { get; set; }
        [JsonProperty(PropertyName = "sharepointSiteCollectionId")]
        public string SharepointSiteCollectionId { get; set; }
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
    }
}
