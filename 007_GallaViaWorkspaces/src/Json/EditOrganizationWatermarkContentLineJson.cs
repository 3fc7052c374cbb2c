/*
 * Holds one watermark text line, a nullable content type enum and a content string, both null
 * until set; EditOrganizationWatermarkJson has one of these for each of its four lines.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditOrganizationWatermarkContentLineJson : BaseJson
    {
		/// <summary>
		/// contentType
		/// </summary>
		[JsonProperty(PropertyName = "contentType")]
        public LineContentType? ContentType { get; set; }

		/// <summary>
		/// content
		/// </summary>
		[JsonProperty(PropertyName = "content")]
        public string Content { get; set; }

        public EditOrganizationWatermarkContentLineJson() { }

    }
}
