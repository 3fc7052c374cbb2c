namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// Organization workspaces configuration
  /// </summary>
  public class OrganizationWorkspacesPolicyJson : BaseJson
  {
    /// <summary>
    /// Gets or sets a value indicating whether to notify workspace members about uploading of new file.
    /// </summary>
    [JsonProperty(PropertyName = "fileUploadNotifyWorkspaceMembersDefault")]
    public bool? FileUploadNotifyWorkspaceMembersDefault { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to protect images or only document content.
    /// </summary>
    [JsonProperty(PropertyName = "protectImagesInWorkspaces")]
    public bool? ProtectImagesInWorkspaces { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to use autocomplete functionality when user starts typing a username.
    /// </summary>
    [JsonProperty(PropertyName = "useAutoComplete")]
    public bool? UseAutoComplete { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to append log file with order downloads and view.
    /// </summary>
    [JsonProperty(PropertyName = "logAccessActionsToFiles")]
    public bool? LogAccessActionsToFiles { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to enable upload of file types that is not controllable.
    /// </summary>
    [JsonProperty(PropertyName = "allowNonControllableFileTypes")]
    public bool? AllowNonControllableFileTypes { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to disable hiding in application area upon unlock request in SDS, Onsite and Businessplus.
    /// </summary>
    [JsonProperty(PropertyName = "disableCurtain")]
    public bool? DisableCurtain { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to enable 'Require receipts' by default when user protecting file with Workspaces.
    /// </summary>
    [JsonProperty(PropertyName = "enableReadConfirmation")]
    public bool? EnableReadConfirmation { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to disable passcode lock.
    /// </summary>
    [JsonProperty(PropertyName = "disablePasscodeLock")]
    public bool? DisablePasscodeLock { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to enable 'Require confirmation' by default when user protecting file with Workspaces.
    /// </summary>
    [JsonProperty(PropertyName = "readConfirmByDefault")]
    public bool? ReadConfirmByDefault { get; set; } = false;

    /// <summary>
    /// Gets or sets a value indicating whether to allow printing of documents to PDF format.
    /// </summary>
    [JsonProperty(PropertyName = "allowPrintingToPdf")]
    public bool? AllowPrintingToPdf { get; set; } = false;

    /// <summary>
    /// Gets or sets additional file types, other than mandatory supported types.
    /// </summary>
    [JsonProperty(PropertyName = "supportedTypes")]
    public HashSet<string> SupportedTypes { get; set; } = new HashSet<string>();

    /// <summary>
    /// Gets or sets a value indicating whether user can edit description.
    /// </summary>
    [JsonProperty(PropertyName = "allowEditDescription")]
    public bool? AllowEditDescription { get; set; } = true;
  }
}
