namespace GallaVia.Workspaces.Json
{
  using System;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a response for org license expiration date
  /// </summary>
  public class OrgLicenseExpirationTimeResponseJson : BaseJson
  {
    /// <summary>
    /// Gets or sets date of license expiration
    /// </summary>
    [JsonProperty(PropertyName = "licenseExpirationTime")]
    public DateTime? LicenseExpirationTime { get; set; }
  }
}
