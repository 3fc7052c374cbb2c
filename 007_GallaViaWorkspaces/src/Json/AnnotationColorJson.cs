/*
 * Holds an annotation color as three float? channels, red, green and blue, each null when its key
 * is absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AnnotationColorJson : AnnotationFieldBaseJson
   {
      [JsonProperty(PropertyName = "red")]
      public float? Red { get; set; }

      [JsonProperty(PropertyName = "green")]
      public float? Green { get; set; }

      [JsonProperty(PropertyName = "blue")]
      public float? Blue { get; set; }
   }
}
