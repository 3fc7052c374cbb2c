namespace GallaVia.Workspaces.Json
{
  using System;
  using GallaVia.Workspaces.Enums;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents partial document, which is not filled with complete information of document.  Usually it gets from single file detail or uploading of new file.
  /// </summary>
  public class PartialDocumentJson : BaseJson
  {
    /// <summary>
    /// Gets or sets size of the file when downloaded as PDF.
    /// </summary>
    [Obsolete]
    [JsonProperty(PropertyName = "downloadPdfSize")]
    public long? DownloadPdfSize { get; set; }

    /// <summary>
    /// Gets or sets returns URL for online editor (in case of doc, docx, rtf, docm file types).
    /// </summary>
    [JsonProperty(PropertyName = "onlineEditorUrl")]
    public string OnlineEditorUrl { get; set; }

    /// <summary>
    /// Gets or sets last date+time of view/download/update.
    /// </summary>
    [Obsolete]
    [JsonProperty(PropertyName = "lastUpdateDate")]
    public DateTime? LastUpdateDate { get; set; }

    /// <summary>
    /// Gets or sets flag of read confirmation.
    /// </summary>
    [JsonProperty(PropertyName = "readConfirmation")]
    public bool? ReadConfirmation { get; set; }

    /// <summary>
    /// Gets or sets the status of PDF conversion.
    /// </summary>
    [JsonProperty(PropertyName = "pdfConversionStatus")]
    public PdfConversionStatus? PdfConversionStatus { get; set; }

    /// <summary>
    /// Gets or sets last date + time of view/download/update.
    /// </summary>
    [JsonProperty(PropertyName = "lastUpdated")]
    public DateTime? LastUpdated { get; set; }

    /// <summary>
    /// Gets or sets converted file name (PDF)
    /// </summary>
    [JsonProperty(PropertyName = "convertedName")]
    public string ConvertedName { get; set; }

    /// <summary>
    /// Gets or sets value indicating if the original file size is below the Max Direct Download Size configured for the organization
    /// </summary>
    [JsonProperty(PropertyName = "readyForDownloadOriginal")]
    public ReadyForDownloadOriginal? ReadyForDownloadOriginal { get; set; }

    /// <summary>
    /// Gets or sets file ID.
    /// </summary>
    [JsonProperty(PropertyName = "id")]
    public int? Id { get; set; }

    /// <summary>
    /// Gets or sets size of the original file.
    /// </summary>
    [JsonProperty(PropertyName = "originalSize")]
    public long? OriginalSize { get; set; }

    /// <summary>
    /// Gets or sets is a flag of supported file type.
    /// </summary>
    [JsonProperty(PropertyName = "supportedFileType")]
    public bool? SupportedFileType { get; set; }

    /// <summary>
    /// Gets or sets online edit URL.
    /// </summary>
    [JsonProperty(PropertyName = "editorUrl")]
    public string EditorUrl { get; set; }

    /// <summary>
    /// Gets or sets status of caching process.
    /// </summary>
    [JsonProperty(PropertyName = "cacheStatus")]
    public CacheDocumentStatus? CacheStatus { get; set; }

    /// <summary>
    /// Gets or sets permissions JSON.
    /// </summary>
    [JsonProperty(PropertyName = "permissionsJson")]
    public PermissionsToUserJson PermissionsJson { get; set; }

    /// <summary>
    /// Gets or sets folder ID. This value may be "0" for root.
    /// </summary>
    [JsonProperty(PropertyName = "folderUuid")]
    public string FolderUuid { get; set; }

    /// <summary>
    /// Gets or sets created date + time.
    /// </summary>
    [JsonProperty(PropertyName = "creationDate")]
    public DateTime? CreationDate { get; set; }

    /// <summary>
    /// Gets or sets true in case of rms file.
    /// </summary>
    [JsonProperty(PropertyName = "rmsEnabled")]
    public bool? RmsEnabled { get; set; } = true;

    /// <summary>
    /// Gets or sets viewer URL for our embedded viewer (which html to load).
    /// </summary>
    [JsonProperty(PropertyName = "viewerUrl")]
    public string ViewerUrl { get; set; }

    /// <summary>
    /// Gets or sets room Id file is stored in.  This may be "0" for root.
    /// </summary>
    [JsonProperty(PropertyName = "room")]
    public string Room { get; set; } = "0";

    /// <summary>
    /// Gets or sets a grouop of Document properties of specific version
    /// </summary>
    [JsonProperty(PropertyName = "documentCurrentVersion")]
    public DocumentCurrentVersionJson DocumentCurrentVersion { get; set; }

    /// <summary>
    /// Gets or sets folder ID.  May be "" for root.
    /// </summary>
    [JsonProperty(PropertyName = "folder")]
    public string Folder { get; set; } = "";

    /// <summary>
    /// Gets or sets folder ID. Filled for API V1 calls. May not be set when folderUuid is set.
    /// </summary>
    [JsonProperty(PropertyName = "folderId")]
    public int? FolderId { get; set; }

    /// <summary>
    /// Gets or sets URL for download.
    /// </summary>
    [JsonProperty(PropertyName = "url")]
    public string Url { get; set; }

    /// <summary>
    /// Gets or sets file name.
    /// </summary>
    [JsonProperty(PropertyName = "filename")]
    public string Filename { get; set; }

    /// <summary>
    /// Gets or sets size of the original file as it is downloaded without caching being enabled.
    /// </summary>
    [Obsolete]
    [JsonProperty(PropertyName = "downloadSize")]
    public long? DownloadSize { get; set; }

    /// <summary>
    /// Gets or sets first name in case of user, or group name in case of group (2013/10/23).
    /// </summary>
    [JsonProperty(PropertyName = "sender")]
    public string Sender { get; set; }

    /// <summary>
    /// Gets or sets getter or setter for Name
    /// </summary>
    [JsonProperty(PropertyName = "name")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets last updated date + time.
    /// </summary>
    [JsonProperty(PropertyName = "modifiedDate")]
    public DateTime? ModifiedDate { get; set; }

    /// <summary>
    /// Gets or sets file GUID.
    /// </summary>
    [JsonProperty(PropertyName = "guid")]
    public string Guid { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether folder inherits permissions from parent folder.
    /// </summary>
    [JsonProperty(PropertyName = "inheritsPerms")]
    public bool? InheritsPerms { get; set; }

    /// <summary>
    /// Gets or sets original Read Acknowledgment state per user that was calculated by BE.<br />
    /// Note: The presence of this flag that is calculated by BE may be matched or different from the actual read acknowledgment state that is present on the file, in this case the flag can be ignored by FE
    /// </summary>
    [JsonProperty(PropertyName = "originalReadAckState")]
    public bool? OriginalReadAckState { get; set; } = false;
  }
}
