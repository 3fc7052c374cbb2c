namespace GallaVia.Workspaces.Json
{
  using System;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a response for GetOrgLicenseSubscriptionInfoSynced
  /// </summary>
  public class OrgLicenseSubscriptionInfoResponseJson : BaseJson
  {
    /// <summary>
    /// Gets or sets the number of the internal users
    /// </summary>
    [JsonProperty(PropertyName = "internalUsers")]
    public long? InternalUsers { get; set; }

    /// <summary>
    /// Gets or sets the number of the external users
    /// </summary>
    [JsonProperty(PropertyName = "externalUsers")]
    public long? ExternalUsers { get; set; }

    /// <summary>
    /// Gets or sets the license expiration time
    /// </summary>
    [JsonProperty(PropertyName = "licenseExpirationTime")]
    public DateTime? LicenseExpirationTime { get; set; }
  }
}
