namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using GallaVia.Workspaces.Enums;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a collection of customization fields for changed by user.
  /// </summary>
  public class OrganizationSubdomainCustomizationFieldsJson : BaseJson
  {
    /// <summary>
    /// List of fields enumeration
    /// </summary>
    [JsonProperty(PropertyName = "fields")]
    public List<OrganizationSubdomainCustomizationFields> Fields { get; set; } = new List<OrganizationSubdomainCustomizationFields>();
  }
}
