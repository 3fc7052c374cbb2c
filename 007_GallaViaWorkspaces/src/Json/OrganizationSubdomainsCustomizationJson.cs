namespace GallaVia.Workspaces.Json
{
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a collection of default and customized customization fields
  /// </summary>
  public class OrganizationSubdomainsCustomizationJson : BaseJson
  {
    /// <summary>
    /// Customization fields to default the organization
    /// </summary>
    [JsonProperty(PropertyName = "defaultCustomizations")]
    public OrganizationSubdomainCustomizationJson DefaultCustomizations { get; set; }

    /// <summary>
    /// Customization fields to specific subdomain organization
    /// </summary>
    [JsonProperty(PropertyName = "subdomainCustomizations")]
    public OrganizationSubdomainCustomizationJson SubdomainCustomizations { get; set; }
  }
}
