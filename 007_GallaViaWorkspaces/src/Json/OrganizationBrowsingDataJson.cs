namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of browsing data
    /// </summary>
    public class OrganizationBrowsingDataJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationBrowsingDataJson"/> class.
        /// </summary>
        public OrganizationBrowsingDataJson()
        {
            // Starts empty so callers can enumerate or add without a null check when "items" is
            // absent. As a HashSet, an item that equals one already stored is not added again; how
            // items compare depends on the item type's equality.
            this.Items = new HashSet<OrganizationBrowsingDataItemJson>();
        }

        /// <summary>
        /// Gets or sets list of browsing data
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public HashSet<OrganizationBrowsingDataItemJson> Items { get; set; }
    }
}
