namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a license tiers request from organization
  /// </summary>
  public class OrganizationTiersByNameJson : BaseJson
  {
    /// <summary>
    /// Gets or sets organization ID (optional).  If not specified then currently user authorized organization is to be used.
    /// </summary>
    [JsonProperty(PropertyName = "organizationId")]
    public int? OrganizationId { get; set; }

    /// <summary>
    /// Gets or sets license names to retrieve (chunked by 100)
    /// </summary>
    [JsonProperty(PropertyName = "licenseNames")]
    public HashSet<string> LicenseNames { get; set; } = new HashSet<string>();
  }
}
