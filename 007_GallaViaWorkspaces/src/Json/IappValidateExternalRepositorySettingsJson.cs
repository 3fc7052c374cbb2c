/*
 * Names an external repository within an organization, for validating its settings; both members
 * are null when absent.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappValidateExternalRepositorySettingsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
    }
}
