/*
 * Ties one user's address and update time to that user's annotations. It reuses the same
 * DocumentAnnotationsJson shape that DocumentAnnotationsForUsersJson holds for the document
 * itself.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAnnotationsForUserJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.USER_ADDRESS)]
        public string UserAddress { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.UPDATE_DATE)]
        public DateTime? UpdateDate { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.USER_ANNOTATIONS)]
        public DocumentAnnotationsJson UserAnnotations { get; set; }
    }
}
