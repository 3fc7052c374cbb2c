/*
 * Edits an organization distribution list named by ListName, with a new name, a description and
 * members. It also carries three update flags that each start as true on every new instance.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/organization/distributionlist endpoint.
    /// </summary>
    public class EditOrganizationDistributionListJson : BaseJson
    {
        [JsonProperty(PropertyName = "newListName")]
        public string NewListName { get; set; }
        
        /// <summary>
        /// Serialized as a nested MembersJson object rather than a flat list of names.
        /// </summary>
        [JsonProperty(PropertyName = "members")]
        public MembersJson Members { get; set; }
        
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        
        [JsonProperty(PropertyName = "listName")]
        public string ListName { get; set; }
        
        /// <summary>
        /// Starts as true, like UpdateMembers and UpdateListName. Assigning false sends false under
        /// that key instead.
        /// </summary>
        [JsonProperty(PropertyName = "updateListDescription")]
        public bool? UpdateListDescription { get; set; } = true;
        
        [JsonProperty(PropertyName = "updateMembers")]
        public bool? UpdateMembers { get; set; } = true;
        
        [JsonProperty(PropertyName = "updateListName")]
        public bool? UpdateListName { get; set; } = true;
    }
}
