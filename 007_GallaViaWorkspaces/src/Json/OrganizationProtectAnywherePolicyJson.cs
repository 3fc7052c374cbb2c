namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of ProtectAnywhere policy
    /// </summary>
    public class OrganizationProtectAnywherePolicyJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationProtectAnywherePolicyJson"/> class.
        /// </summary>
        public OrganizationProtectAnywherePolicyJson()
        {
            // Starts empty so users can be added without a null check, and a response without
            // "whitelistUsers" stays empty. Ordinal string comparison means the same address in a
            // different letter case is stored twice.
            this.WhitelistUsers = new HashSet<string>();
        }

        /// <summary>
        /// Gets or sets Users, not included in ProtectAnywhere (won't be asked to install native app in their browser before save)
        /// </summary>
        [JsonProperty(PropertyName = "whitelistUsers")]
        public HashSet<string> WhitelistUsers { get; set; }
    }
}
