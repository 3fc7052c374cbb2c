namespace GallaVia.Workspaces.Json
{
  using GallaVia.Workspaces.Enums;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a URI and optional External ID.  This is used to instruct the API where to store the file it downloads prior to upload.
  /// </summary>
  public class PathAndExternalIdJson : BaseJson
  {
    /// <summary>
    /// Gets or sets device type.
    /// </summary>
    [JsonProperty(PropertyName = "deviceType")]
    public DeviceType DeviceType { get; set; }

    /// <summary>
    /// Gets or sets path (windows style format).  If not used then FolderId is to be used instead.
    /// </summary>
    [JsonProperty(PropertyName = "path")]
    public string Path { get; set; }

    /// <summary>
    /// Gets or sets external ID for upload.
    /// </summary>
    [JsonProperty(PropertyName = "externalRepositoryIdentifier")]
    public ExternalRepositoryIdRequestJson ExternalRepositoryIdentifier { get; set; }
  }
}
