/*
 * Wraps the annotation records of one document version and is the type of
 * DocumentVersionJson.Annotations. The list is null when its key is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentVersionAnnotationsListJson : BaseJson
    {
        [JsonProperty(PropertyName = "annotationRecordJsons")]
        public List<DocumentVersionAnnotationsListRecordJson> AnnotationRecordJsons { get; set; }
    }
}
