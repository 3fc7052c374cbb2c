/*
 * Holds one watermark's text lines and its look: color, vertical offset, font size, position and
 * opacity.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used for the top, middle and bottom watermark in the viewer.
    /// </summary>
    public class ViewerWatermarkJson : BaseJson
    {
        /// <summary>
        /// The lines are separate string fields rather than a list, and JSON keys bind by name, so
        /// their order in this class has no effect.
        /// </summary>
        [JsonProperty(PropertyName = "line4")]
        public string Line4 { get; set; }

        /// <summary>
        /// The numeric settings are nullable, so an absent key stays null instead of becoming zero.
        /// </summary>
        [JsonProperty(PropertyName = "color")]
        public int? Color { get; set; }

        [JsonProperty(PropertyName = "verticalOffset")]
        public int? VerticalOffset { get; set; }

        [JsonProperty(PropertyName = "fontSize")]
        public int? FontSize { get; set; }

        [JsonProperty(PropertyName = "position")]
        public string Position { get; set; }

        [JsonProperty(PropertyName = "opacity")]
        public float? Opacity { get; set; }

        [JsonProperty(PropertyName = "line3")]
        public string Line3 { get; set; }

        [JsonProperty(PropertyName = "line2")]
        public string Line2 { get; set; }

        [JsonProperty(PropertyName = "line1")]
        public string Line1 { get; set; }
    }
}
