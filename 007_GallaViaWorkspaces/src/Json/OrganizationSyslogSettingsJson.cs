namespace GallaVia.Workspaces.Json
{
  using GallaVia.Workspaces.Enums;
  using Newtonsoft.Json;

  /// <summary>
  /// Contains setting for exporting the reports into SysLog server.
  /// </summary>
  public class OrganizationSyslogSettingsJson : BaseJson
  {
    /// <summary>
    /// Gets or sets the protocol
    /// </summary>
    [JsonProperty(PropertyName = "protocol")]
    public string Protocol { get; set; }

    /// <summary>
    /// Gets or sets the port
    /// </summary>
    [JsonProperty(PropertyName = "port")]
    public int? Port { get; set; }

    /// <summary>
    /// Gets or sets the server adress
    /// </summary>
    [JsonProperty(PropertyName = "serverAddress")]
    public string ServerAddress { get; set; }

    /// <summary>
    /// Gets or sets flag for enabled SysLog
    /// </summary>
    [JsonProperty(PropertyName = "enabled")]
    public bool? Enabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether use tls
    /// </summary>
    [JsonProperty(PropertyName = "useTLS")]
    public bool? UseTLS { get; set; }

    /// <summary>
    /// Gets or sets organization id
    /// </summary>
    [JsonProperty(PropertyName = "orgId")]
    public int? OrgId { get; set; }
  }
}
