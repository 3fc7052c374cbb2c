/*
 * Groups the middle, bottom and top watermark settings. Each slot is a separate
 * ViewerWatermarkJson and stays null when not given.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ViewerWatermarkInputJson : BaseJson
    {
        [JsonProperty(PropertyName = "middleWaterMark")]
        public ViewerWatermarkJson MiddleWaterMark { get; set; }

        [JsonProperty(PropertyName = "bottomWaterMark")]
        public ViewerWatermarkJson BottomWaterMark { get; set; }

        [JsonProperty(PropertyName = "topWaterMark")]
        public ViewerWatermarkJson TopWaterMark { get; set; }
    }
}
