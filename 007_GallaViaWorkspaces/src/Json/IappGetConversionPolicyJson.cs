/*
 * Carries only a nullable organization id, for requesting a conversion policy.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappGetConversionPolicyJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }
    }
}
