namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;

    /// <summary>
    /// Json for retrieval of organization customization fields
    /// </summary>
    public class OrganizationCustomizationFieldsJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationCustomizationFieldsJson"/> class.
        /// </summary>
        public OrganizationCustomizationFieldsJson()
        {
            // Starts with an empty list so a response without "fields" is empty rather than null.
            // Newtonsoft.Json adds deserialized entries to this list, and an explicit null
            // replaces it.
            this.Fields = new List<OrganizationCustomizationFields>();
        }

        /// <summary>
        /// Gets or sets organization customization fields
        /// </summary>
        [JsonProperty(PropertyName = "fields")]
        public List<OrganizationCustomizationFields> Fields { get; set; }
    }
}
