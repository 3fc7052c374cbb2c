namespace GallaVia.Workspaces.Json
{
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of Organization conversion policy
    /// </summary>
    public class OrganizationConversionPolicyJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Time in days till PDF files will be deleted from server
        /// </summary>
        [JsonProperty(PropertyName = "daysTillDeletePdf")]
        public int? DaysTillDeletePdf { get; set; }

        /// <summary>
        /// Gets or sets Time in seconds that the BlueDiamond machines wait before stop this current office conversion and redo the conversion.
        /// </summary>
        [JsonProperty(PropertyName = "officeConversionTimeout")]
        public int? OfficeConversionTimeout { get; set; }
    }
}
