/*
 * One annotation record of a version, holding the annotating user's address and a preview URL. The
 * optional update date is null when the JSON omits it.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class DocumentVersionAnnotationsListRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = "annotatingUserAddress")]
        public string AnnotatingUserAddress { get; set; }

        [JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        [JsonProperty(PropertyName = "annotationUpdateDate")]
        public DateTime? AnnotationUpdateDate { get; set; }
    }
}
