/*
 * Per-organization conversion policy with a nullable day count before PDF deletion and a nullable
 * conversion timeout.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class IappConversionPolicyJson : BaseJson
    {
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }
        [JsonProperty(PropertyName = "daysTillDeletePdf")]
        public int? DaysTillDeletePdf { get; set; }
        [JsonProperty(PropertyName = "officeConversionTimeout")]
        public int? OfficeConversionTimeout { get; set; }
    }
}
