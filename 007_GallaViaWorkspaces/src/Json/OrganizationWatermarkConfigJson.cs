namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using GallaVia.Workspaces.Enums;
  using Newtonsoft.Json;

  /// <summary>
  /// Organization watermark configuration.
  /// </summary>
  public class OrganizationWatermarkConfigJson : BaseJson
  {
    /// <summary>
    /// Gets or sets the watermark color
    /// </summary>
    [JsonProperty(PropertyName = "color")]
    public Color? Color { get; set; }

    /// <summary>
    /// Gets or sets the watermark transparency (1-100)
    /// </summary>
    [JsonProperty(PropertyName = "transparency")]
    public int? Transparency { get; set; }

    /// <summary>
    /// Gets or sets the watermark font size (9-12)
    /// </summary>
    [JsonProperty(PropertyName = "fontSize")]
    public int? FontSize { get; set; }

    /// <summary>
    /// Gets or sets the watermark position
    /// </summary>
    [JsonProperty(PropertyName = "position")]
    public WaterMarkPosition? Position { get; set; }

    /// <summary>
    /// Gets or sets the watermark content
    /// </summary>
    [JsonProperty(PropertyName = "contents")]
    public List<OrganizationWatermarkContentJson> Contents { get; set; } = new List<OrganizationWatermarkContentJson>();
  }
}
