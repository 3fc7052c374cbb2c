/*
 * Describes one version of a document: its UUID, creator address, file name, preview URL, size,
 * creation and update dates, whether it is current, and its annotations.
 * DocumentUuidAndVersionJson holds a list of these for each document, and every value type here is
 * nullable.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class DocumentVersionJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUuid")]
        public string VersionUuid { get; set; }

        [JsonProperty(PropertyName = "versionCreatorAddress")]
        public string VersionCreatorAddress { get; set; }

        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        /// <summary>
        /// Because this is nullable, a missing isCurrentVersion gives null, and the code that reads
        /// it must decide whether null counts as current.
        /// </summary>
        [JsonProperty(PropertyName = "isCurrentVersion")]
        public bool? IsCurrentVersion { get; set; }

        [JsonProperty(PropertyName = "annotations")]
        public DocumentVersionAnnotationsListJson Annotations { get; set; }

        [JsonProperty(PropertyName = "versionSize")]
        public long? VersionSize { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }
    }
}
