/*
 * Extends DocumentAnnotationJson with an annotator ID string and a nullable float opacity.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkupDocumentAnnotationJson : DocumentAnnotationJson
	{
		[JsonProperty(PropertyName = "annotatorId")]
		public string AnnotatorId { get; set; }

		[JsonProperty(PropertyName = "opacity")]
		public float? Opacity { get; set; }
	}
}
