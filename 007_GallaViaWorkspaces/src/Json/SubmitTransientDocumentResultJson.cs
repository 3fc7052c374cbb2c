/*
 * Holds a document as it comes back after a transient-document submission, with each JSON key
 * mapped by a Newtonsoft JsonProperty name. Every value-type property is nullable, so a key
 * missing from the response reads as null rather than zero or false, and callers must check
 * HasValue. Nested values such as status, tags, permissions and the current version are separate
 * Json classes filled in the same deserialization pass. Only room and folder start with values.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace GallaVia.Workspaces.Json
{
    public class SubmitTransientDocumentResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "percentCompleted")]
        public int? PercentCompleted { get; set; }

        /// <summary>
        /// Obsolete only raises compiler warnings where the property is referenced, and Newtonsoft
        /// still reads and writes the expires key. The same holds for every other Obsolete member
        /// in this class.
        /// </summary>
        [JsonProperty(PropertyName = "expires")]
        [Obsolete]
        public DateTime? Expires { get; set; }

        [JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        [JsonProperty(PropertyName = "downloadPdfSize")]
        [Obsolete]
        public long? DownloadPdfSize { get; set; }

        [JsonProperty(PropertyName = "pendingRequests")]
        public int? PendingRequests { get; set; }

        [JsonProperty(PropertyName = "lastUpdateDate")]
        [Obsolete]
        public DateTime? LastUpdateDate { get; set; }

        [JsonProperty(PropertyName = "type")]
        [Obsolete]
        public string Type { get; set; }

        /// <summary>
        /// The property shares its name with its enum type, and C# still resolves member access
        /// such as PdfConversionStatus.X to the enum type, so enum members stay reachable inside
        /// this class.
        /// </summary>
        [JsonProperty(PropertyName = "pdfConversionStatus")]
        public PdfConversionStatus? PdfConversionStatus { get; set; }

        [JsonProperty(PropertyName = "score")]
        public float? Score { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        /// <summary>
        /// Maps lastUpdated, while the obsolete LastUpdateDate maps the separate lastUpdateDate
        /// key, so a response may fill either, both or neither.
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// Reference type with no initializer, so it is null unless the response carries
        /// existingDocument.
        /// </summary>
        [JsonProperty(PropertyName = "existingDocument")]
        public ExistingDocumentJson ExistingDocument { get; set; }

        [JsonProperty(PropertyName = "convertedName")]
        public string ConvertedName { get; set; }

        [JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; }

        [JsonProperty(PropertyName = "externalRepositoryData")]
        public DocumentExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "originalSize")]
        public long? OriginalSize { get; set; }

        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

        [JsonProperty(PropertyName = "read")]
        public bool? Read { get; set; }

        [JsonProperty(PropertyName = "accessLevel")]
        public DocumentAccessLevel? AccessLevel { get; set; }

        [JsonProperty(PropertyName = "secureTransferFile")]
        public bool? SecureTransferFile { get; set; }

        [JsonProperty(PropertyName = "documentName")]
        [Obsolete]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "permissionsJson")]
        public PermissionsToUserJson PermissionsJson { get; set; }

        [JsonProperty(PropertyName = "classification")]
        public string Classification { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "viewerUrl")]
        public string ViewerUrl { get; set; }

        [JsonProperty(PropertyName = "documentCurrentVersion")]
        public DocumentCurrentVersionJson DocumentCurrentVersion { get; set; }

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "recentlyViewed")]
        [Obsolete]
        public DateTime? RecentlyViewed { get; set; }

        [JsonProperty(PropertyName = "tagList")]
        public TagListJson TagList { get; set; }

        [JsonProperty(PropertyName = "downloadSize")]
        [Obsolete]
        public long? DownloadSize { get; set; }

        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        [JsonProperty(PropertyName = "annotationsList")]
        public DocumentAnnotationsListJson AnnotationsList { get; set; }

        [JsonProperty(PropertyName = "sender")]
        public string Sender { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Inside this class the simple name Guid resolves to this string property, not
        /// System.Guid, so code added here that means the struct must write System.Guid.
        /// </summary>
        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }

        [JsonProperty(PropertyName = "status")]
        public StatusJson Status { get; set; }

        /// <summary>
        /// A string, not an int, starting as "0". A response without a room key keeps "0", while an
        /// explicit JSON null replaces it with null.
        /// </summary>
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; } = "0";

        /// <summary>
        /// Starts as an empty string instead of null, so a missing folder key leaves it empty. An
        /// explicit null still sets it to null.
        /// </summary>
        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; } = "";

    }
}
