/*
 * Records a user address and an annotation update date for one annotation list entry. The date is
 * nullable and stays null until set.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAnnotationsListRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ANNOTATING_USER_ADDRESS)]
        public string AnnotatingUserAddress { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ANNOTATION_UPDATE_DATE)]
        public DateTime? AnnotationUpdateDate { get; set; }
    }
}
