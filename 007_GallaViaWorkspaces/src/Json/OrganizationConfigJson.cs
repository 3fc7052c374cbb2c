namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of organization config data
    /// </summary>
    public class OrganizationConfigJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationConfigJson"/> class.
        /// </summary>
        public OrganizationConfigJson()
        {
            // Starts with an empty list so a config without "roles" enumerates as empty. An
            // explicit JSON null still sets the property to null.
            this.Roles = new List<OrganizationRoleJson>();
        }

        /// <summary>
        /// Gets or sets list of organization roles
        /// </summary>
        [JsonProperty(PropertyName = "roles")]
        public List<OrganizationRoleJson> Roles { get; set; }
    }
}
