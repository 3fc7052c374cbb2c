/*
 * Groups a document's own annotations with a list of per-user annotation records. The user list
 * starts empty, while DocumentAnnotations is null until set.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAnnotationsForUsersJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DOCUMENT_ANNOTATIONS)]
        public DocumentAnnotationsJson DocumentAnnotations { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.USER_ANNOTATIONS)]
        public List<DocumentAnnotationsForUserJson> UserAnnotations { get; set; } = new List<DocumentAnnotationsForUserJson>();
    }
}
