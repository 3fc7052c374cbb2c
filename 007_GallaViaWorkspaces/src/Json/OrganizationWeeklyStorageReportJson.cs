namespace GallaVia.Workspaces.Json
{
  using Newtonsoft.Json;

  /// <summary>
  /// Report of each week of the year with all files size, cached size and trash size
  /// </summary>
  public class OrganizationWeeklyStorageReportJson : BaseJson
  {
    /// <summary>
    /// Gets or sets the week of year
    /// </summary>
    [JsonProperty(PropertyName = "week")]
    public int? Week { get; set; }

    /// <summary>
    /// Gets or sets the calendar year
    /// </summary>
    [JsonProperty(PropertyName = "year")]
    public int? Year { get; set; }

    /// <summary>
    /// Gets or sets the total files size
    /// </summary>
    [JsonProperty(PropertyName = "totalFilesSize")]
    public double? TotalFilesSize { get; set; }
  }
}
