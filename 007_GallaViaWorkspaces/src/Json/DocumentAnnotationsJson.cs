/*
 * Holds a document's annotations split into per-page entries. The list is null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAnnotationsJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DOCUMENT_PAGE_ANNOTATIONS)]
        public List<DocumentPageAnnotationsJson> DocumentPageAnnotations { get; set; }
    }
}
