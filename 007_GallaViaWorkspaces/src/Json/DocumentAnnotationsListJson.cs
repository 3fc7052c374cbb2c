/*
 * Lists annotation records in a list that starts empty, so callers can iterate it without a null
 * check.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAnnotationsListJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ANNOTATION_RECORD_JSONS)]
        public List<DocumentAnnotationsListRecordJson> AnnotationRecordJsons { get; set; } = new List<DocumentAnnotationsListRecordJson>();
    }
}
