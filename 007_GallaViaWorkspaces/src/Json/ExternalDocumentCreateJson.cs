using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// One document entry inside ExternalDocumentsCreateJson.DocumentsCreationData.
    /// </summary>
    public class ExternalDocumentCreateJson : BaseJson
    {
        /// <summary>
        /// Document name
        /// </summary>
        [JsonProperty(PropertyName = "fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Document size
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public long? Size { get; set; }

        /// <summary>
        /// Document parent folder external system Id
        /// </summary>
        [JsonProperty(PropertyName = "folderExternalId")]
        public string FolderExternalId { get; set; }

        /// <summary>
        /// Key/value items carried with the document. The set starts empty, never null.
        /// </summary>
        [JsonProperty(PropertyName = "externalData")]
        public HashSet<ExternalDataItemJson> ExternalData { get; set; } = new HashSet<ExternalDataItemJson>();

        /// <summary>
        ///  Document name shown to users
        /// </summary>
        [JsonProperty(PropertyName = "displayedName")]
        public string DisplayedName { get; set; }

        /// <summary>
        /// Document last modified date
        /// </summary>
        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Document external id. The file id in the external system (e.g. SharePoint), not to be mistaken with the Workspaces identifier.
        /// </summary>
        [JsonProperty(PropertyName = "externalId")]
        public string ExternalId { get; set; }
    }
}
