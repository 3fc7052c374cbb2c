/*
 * Describes a markup area by four separate corner points, each an AnnotationPointJson under its
 * own key, on top of AnnotationFieldBaseJson; nothing here ties the corners to one another.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkupLocationJson : AnnotationFieldBaseJson
	{
		[JsonProperty(PropertyName = "upperLeftCorner")]
		public AnnotationPointJson UpperLeftCorner { get; set; }

		[JsonProperty(PropertyName = "lowerLeftCorner")]
		public AnnotationPointJson LowerLeftCorner { get; set; }

		[JsonProperty(PropertyName = "upperRightCorner")]
		public AnnotationPointJson UpperRightCorner { get; set; }

		[JsonProperty(PropertyName = "lowerRightCorner")]
		public AnnotationPointJson LowerRightCorner { get; set; }
	}
}
