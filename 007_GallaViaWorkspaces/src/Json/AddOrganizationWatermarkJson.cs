/*
 * Configures an organization watermark with up to four content lines plus color, transparency,
 * font size and position. Any line or setting left out of the payload stays null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddOrganizationWatermarkJson : BaseJson
   {
      /// <summary>
      /// Declared before Line1 to Line3. Newtonsoft.Json reads keys by name but writes properties
      /// in declaration order, so serialized output lists line4 first.
      /// </summary>
      [JsonProperty(PropertyName = "line4")]
      public AddOrganizationWatermarkContentLineJson Line4 { get; set; }

      [JsonProperty(PropertyName = "color")]
      public Color? Color { get; set; }

      [JsonProperty(PropertyName = "transparency")]
      public int? Transparency { get; set; }

      [JsonProperty(PropertyName = "fontSize")]
      public int? FontSize { get; set; }

      [JsonProperty(PropertyName = "watermarkPosition")]
      public WaterMarkPosition? WatermarkPosition { get; set; }

      [JsonProperty(PropertyName = "line3")]
      public AddOrganizationWatermarkContentLineJson Line3 { get; set; }

      [JsonProperty(PropertyName = "line2")]
      public AddOrganizationWatermarkContentLineJson Line2 { get; set; }

      [JsonProperty(PropertyName = "line1")]
      public AddOrganizationWatermarkContentLineJson Line1 { get; set; }
   }
}
