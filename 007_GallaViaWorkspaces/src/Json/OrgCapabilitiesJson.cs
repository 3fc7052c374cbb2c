namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// User capabilities in the organization.
  /// </summary>
  public class OrgCapabilitiesJson : BaseJson
  {
    /// <summary>
    /// Gets or sets a flags of certain organization oriented capabilities.
    /// </summary>
    [JsonProperty(PropertyName = "userOrgCapabilities")]
    public HashSet<string> UserOrgCapabilities { get; set; } = new HashSet<string>();
  }
}
