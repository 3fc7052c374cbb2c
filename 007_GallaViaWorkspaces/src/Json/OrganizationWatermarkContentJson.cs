namespace GallaVia.Workspaces.Json
{
  using GallaVia.Workspaces.Enums;
  using Newtonsoft.Json;

  /// <summary>
  /// Organization watermark content.
  /// </summary>
  public class OrganizationWatermarkContentJson : BaseJson
  {
    /// <summary>
    /// Gets or sets the text to add to the watermark
    /// </summary>
    [JsonProperty(PropertyName = "text")]
    public string Text { get; set; }

    /// <summary>
    /// Gets or sets the type of line to be added
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public LineContentType? Type { get; set; }
  }
}
