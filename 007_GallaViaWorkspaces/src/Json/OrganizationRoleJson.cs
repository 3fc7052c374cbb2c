namespace GallaVia.Workspaces.Json
{
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of organization's role
    /// </summary>
    public class OrganizationRoleJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Displayed name of the role for admin portal
        /// </summary>
        [JsonProperty(PropertyName = "displayedName")]
        public string DisplayedName { get; set; }

        /// <summary>
        /// Gets or sets Name of the role
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Can weather user be assigned with admin roles
        /// </summary>
        [JsonProperty(PropertyName = "assignable")]
        public bool? Assignable { get; set; }
    }
}
