/*
 * Describes one document annotation through its last modification time, a set of flags, a color, a
 * type and a rectangle, with the color and rectangle given as nested payloads.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAnnotationJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.LAST_MODIFICATION_DATE)]
        public DateTime? LastModificationDate { get; set; }
        /// <summary>
        /// Being a set, it holds each flag at most once. It has no initializer and is null until
        /// assigned.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ANNOTATION_FLAGS)]
        public HashSet<AnnotationFlagsEnum> AnnotationFlags { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ANNOTATION_COLOR)]
        public AnnotationColorJson AnnotationColor { get; set; }
        /// <summary>
        /// Nullable, so the type can stay unset, just as the color and rectangle references stay
        /// null until set.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ANNOTATION_TYPE)]
        public AnnotationType? AnnotationType { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ANNOTATION_RECTANGLE)]
        public AnnotationRectangleJson AnnotationRectangle { get; set; }
    }
}
