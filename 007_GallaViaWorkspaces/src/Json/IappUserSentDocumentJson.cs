/*
 * Describes one document as a user sees it: identity (id, guid, name, filename, converted name),
 * location (folder, folder id and uuid, room), content type, size and hash, dates, read and
 * starred state, access level, permitted entities and permissions, versions, tags, annotations,
 * conversion, DLP and cache status, and preview, viewer and plain URLs. Several members carry the
 * Obsolete attribute, which only raises compiler warnings where code uses them; Newtonsoft still
 * maps those members to their keys. Nested members point to other Json types with their own
 * fields.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappUserSentDocumentJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        /// <summary>
        /// Defaults to an empty string, so a payload without folder gives "" rather than null; an
        /// explicit JSON null still overrides it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; } = "";

        [Newtonsoft.Json.JsonProperty(PropertyName = "pendingRequests")]
        public int? PendingRequests { get; set; }

        /// <summary>
        /// lastUpdateDate is marked obsolete but kept beside the unmarked lastUpdated, and both
        /// keys can appear in one payload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdateDate")]
        [Obsolete]
        public DateTime? LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "fileHash")]
        public string FileHash { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        [Obsolete]
        public string Type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "score")]
        public float? Score { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryData")]
        public DocumentExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// long? lets sizes above int's 2,147,483,647 fit.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "originalSize")]
        public long? OriginalSize { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "read")]
        public bool? Read { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cacheStatus")]
        public CacheDocumentStatus? CacheStatus { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "secureTransferFile")]
        public bool? SecureTransferFile { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "classification")]
        public string Classification { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "documentCurrentVersion")]
        public DocumentCurrentVersionJson DocumentCurrentVersion { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "recentlyViewed")]
        [Obsolete]
        public DateTime? RecentlyViewed { get; set; }
        
        /// <summary>
        /// downloadSize and downloadPdfSize are both marked obsolete, and originalSize is the only
        /// size member left unmarked.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "downloadSize")]
        [Obsolete]
        public long? DownloadSize { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "sender")]
        public string Sender { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }

        /// <summary>
        /// status is a nested StatusJson object rather than an enum value, and it is null when
        /// absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "status")]
        public StatusJson Status { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "percentCompleted")]
        public int? PercentCompleted { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "expires")]
        [Obsolete]
        public DateTime? Expires { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "downloadPdfSize")]
        [Obsolete]
        public long? DownloadPdfSize { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "pdfConversionStatus")]
        public PdfConversionStatus? PdfConversionStatus { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "convertedName")]
        public string ConvertedName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "licenseHoursValid")]
        public int? LicenseHoursValid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dlpStatus")]
        public string DlpStatus { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "supportedFileType")]
        public bool? SupportedFileType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "openToAnyone")]
        public bool? OpenToAnyone { get; set; }

        /// <summary>
        /// room defaults to the string "0", not null or an integer, so a payload without room
        /// yields "0"; code comparing it with an integer room id has to convert it first.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "room")]
        public string Room { get; set; } = "0";

        [Newtonsoft.Json.JsonProperty(PropertyName = "accessLevel")]
        public DocumentAccessLevel? AccessLevel { get; set; }

        /// <summary>
        /// documentName is marked obsolete and sits beside name and filename; the three are set
        /// independently.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "documentName")]
        [Obsolete]
        public string DocumentName { get; set; }

        /// <summary>
        /// Starts as an empty list, so a document sent without permittedEntitiesList has zero
        /// entries rather than null; each entry is an IappPermittedEntityJson.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntitiesList")]
        public List<IappPermittedEntityJson> PermittedEntitiesList { get; set; } = new List<IappPermittedEntityJson>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "permissionsJson")]
        public PermissionsToUserJson PermissionsJson { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "numOfVersions")]
        public int? NumOfVersions { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "viewerUrl")]
        public string ViewerUrl { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "tagList")]
        public TagListJson TagList { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "annotationsList")]
        public DocumentAnnotationsListJson AnnotationsList { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "inheritsPerms")]
        public bool? InheritsPerms { get; set; }
    }
}
