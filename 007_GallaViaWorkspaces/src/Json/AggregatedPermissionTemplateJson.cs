/*
 * Describes an aggregated permission template: its type, its internal and displayed names, and
 * capability flags for editing, copying, printing, downloading, commenting, spotlight and
 * programmatic access.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AggregatedPermissionTemplateJson : BaseJson
   {
      [JsonProperty(PropertyName = "templateType")]
      public PermissionTemplateType? TemplateType { get; set; }

      /// <summary>
      /// Every capability flag here is a string rather than bool?, so a value such as "true" must
      /// be parsed by the caller, and any other text passes through unchecked.
      /// </summary>
      [JsonProperty(PropertyName = "isComment")]
      public string IsComment { get; set; }

      [JsonProperty(PropertyName = "isProgrammaticAccess")]
      public string IsProgrammaticAccess { get; set; }

      [JsonProperty(PropertyName = "templateName")]
      public string TemplateName { get; set; }

      [JsonProperty(PropertyName = "canEdit")]
      public string CanEdit { get; set; }

      [JsonProperty(PropertyName = "canCopy")]
      public string CanCopy { get; set; }

      [JsonProperty(PropertyName = "canDownloadProtected")]
      public string CanDownloadProtected { get; set; }

      [JsonProperty(PropertyName = "isSpotlight")]
      public string IsSpotlight { get; set; }

      [JsonProperty(PropertyName = "canDownloadOriginal")]
      public string CanDownloadOriginal { get; set; }

      [JsonProperty(PropertyName = "canPrint")]
      public string CanPrint { get; set; }

      [JsonProperty(PropertyName = "templateDisplayedName")]
      public string TemplateDisplayedName { get; set; }
   }
}
