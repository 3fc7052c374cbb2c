namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents black/white list rules for Synchronization and additional limit by file size.
  /// </summary>
  public class OrganizationSyncPolicyJson : BaseJson
  {
    /// <summary>
    /// Gets or sets max size of file for sync client
    /// </summary>
    [JsonProperty(PropertyName = "maxSize")]
    public long? MaxSize { get; set; }

    /// <summary>
    /// Gets or sets filter rules expressions which mark as white list. (1-100)
    /// </summary>
    [JsonProperty(PropertyName = "whitelistExpressions")]
    public HashSet<string> WhitelistExpressions { get; set; } = new HashSet<string>();

    /// <summary>
    /// Gets or sets filter rules expressions which mark as black list. (1-100)
    /// </summary>
    [JsonProperty(PropertyName = "blacklistExpressions")]
    public HashSet<string> BlacklistExpressions { get; set; } = new HashSet<string>();
  }
}
