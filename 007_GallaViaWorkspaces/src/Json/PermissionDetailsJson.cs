namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// Permission details for a specific file.
  /// </summary>
  public class PermissionDetailsJson : BaseJson
  {
    /// <summary>
    /// Gets or sets a list of permission details for all the users with active permissions for the file.
    /// </summary>
    [JsonProperty(PropertyName = "aggregatedPermissionDetailsList")]
    public List<AggregatedPermissionDetailsResponseJson> AggregatedPermissionDetailsList { get; set; } = new List<AggregatedPermissionDetailsResponseJson>();
  }
}
