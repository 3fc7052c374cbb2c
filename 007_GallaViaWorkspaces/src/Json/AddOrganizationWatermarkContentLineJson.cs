/*
 * Describes one watermark line, pairing a content string with a LineContentType value.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddOrganizationWatermarkContentLineJson : BaseJson
   {
      /// <summary>
      /// Nullable, so an omitted contentType stays null.
      /// </summary>
      [JsonProperty(PropertyName = "contentType")]
      public LineContentType? ContentType { get; set; }

      [JsonProperty(PropertyName = "content")]
      public string Content { get; set; }
   }
}
