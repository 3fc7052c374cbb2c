/*
 * Maps the document record returned after an IManage document submit, read and written by
 * Newtonsoft.Json through JsonProperty keys. It shares most keys with SubmitDocumentResultJson,
 * but adds path, itemId and parentItemId. It has no folder, workspace or editor URL members and
 * none of the obsolete fields. Value types are nullable, so absent keys read back as null, and
 * only Room starts with a value.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;
using System;

namespace GallaVia.Workspaces.Json
{
    public class SubmitIManageDocumentResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "percentCompleted")]
        public int? PercentCompleted { get; set; }

        [JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        [JsonProperty(PropertyName = "pendingRequests")]
        public int? PendingRequests { get; set; }

        /// <summary>
        /// There is no converter attribute, so the enum follows the serializer's default handling
        /// unless it is configured otherwise: numbers on write, and names or numbers on read.
        /// </summary>
        [JsonProperty(PropertyName = "pdfConversionStatus")]
        public PdfConversionStatus? PdfConversionStatus { get; set; }

        /// <summary>
        /// Path is kept exactly as the payload sends it, with no checking or normalizing.
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        /// <summary>
        /// This is single precision, so payload values keep only about seven significant digits.
        /// </summary>
        [JsonProperty(PropertyName = "score")]
        public float? Score { get; set; }

        [JsonProperty(PropertyName = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        [JsonProperty(PropertyName = "existingDocument")]
        public ExistingDocumentJson ExistingDocument { get; set; }

        /// <summary>
        /// ParentItemId and ItemId are strings, separate from the numeric Id and the string Guid,
        /// so four identifier keys coexist and each can be null on its own.
        /// </summary>
        [JsonProperty(PropertyName = "parentItemId")]
        public string ParentItemId { get; set; }

        [JsonProperty(PropertyName = "convertedName")]
        public string ConvertedName { get; set; }

        [JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; }

        [JsonProperty(PropertyName = "externalRepositoryData")]
        public DocumentExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        /// <summary>
        /// Null here means the key was absent, which is different from an id of 0.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Because this is a long, values above int.MaxValue (2,147,483,647) deserialize without
        /// overflow.
        /// </summary>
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

        [JsonProperty(PropertyName = "viewerUrl")]
        public string ViewerUrl { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "permissionsJson")]
        public PermissionsToUserJson PermissionsJson { get; set; }

        [JsonProperty(PropertyName = "classification")]
        public string Classification { get; set; }

        [JsonProperty(PropertyName = "documentCurrentVersion")]
        public DocumentCurrentVersionJson DocumentCurrentVersion { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "tagList")]
        public TagListJson TagList { get; set; }

        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        [JsonProperty(PropertyName = "annotationsList")]
        public DocumentAnnotationsListJson AnnotationsList { get; set; }

        [JsonProperty(PropertyName = "sender")]
        public string Sender { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }

        [JsonProperty(PropertyName = "status")]
        public StatusJson Status { get; set; }

        /// <summary>
        /// A payload lacking this key keeps the string "0", but an explicit null replaces it. As a
        /// string, it must be parsed before any numeric comparison.
        /// </summary>
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; } = "0";
    }
}
