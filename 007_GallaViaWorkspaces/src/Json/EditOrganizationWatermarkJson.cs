/*
 * Carries watermark settings: four optional content lines plus color, transparency, position and
 * font size, all nullable with no defaults. The lines are declared from line4 down to line1, but
 * each has its own JSON key, so the order of declaration does not change which line a value lands
 * in.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditOrganizationWatermarkJson : BaseJson
    {
		/// <summary>
		/// line4
		/// </summary>
		[JsonProperty(PropertyName = "line4")]
        public EditOrganizationWatermarkContentLineJson Line4 { get; set; }

		/// <summary>
		/// color
		/// </summary>
		[JsonProperty(PropertyName = "color")]
        public Color? Color { get; set; }

		/// <summary>
		/// transparency
		/// </summary>
		[JsonProperty(PropertyName = "transparency")]
        public int? Transparency { get; set; }

		/// <summary>
		/// position
		/// </summary>
		[JsonProperty(PropertyName = "watermarkPosition")]
        public WaterMarkPosition? WatermarkPosition { get; set; }

		/// <summary>
		/// fontSize
		/// </summary>
		[JsonProperty(PropertyName = "fontSize")]
        public int? FontSize { get; set; }

		/// <summary>
		/// line3
		/// </summary>
		[JsonProperty(PropertyName = "line3")]
        public EditOrganizationWatermarkContentLineJson Line3 { get; set; }

		/// <summary>
		/// line2
		/// </summary>
		[JsonProperty(PropertyName = "line2")]
        public EditOrganizationWatermarkContentLineJson Line2 { get; set; }

		/// <summary>
		/// line1
		/// </summary>
		[JsonProperty(PropertyName = "line1")]
        public EditOrganizationWatermarkContentLineJson Line1 { get; set; }

        public EditOrganizationWatermarkJson() { }

    }
}
